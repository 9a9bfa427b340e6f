/*
 * Wraps chat sessions of different kinds in adapters that share the IChatSessionAdapter interface
 * and can turn their session into the matching chat hub session type. BasicChatSessionAdapter
 * stores the typed session and leaves ToHubSession to each subclass, which wraps that session in
 * its own hub class. AdaptersCreator picks the adapter from the runtime type of a session. For a
 * bot configuration, it instead builds a bot adapter that holds no session at all.
 */
using System;
using Requestor.Application.Core.Hubs.Chat;
using Requestor.Application.Core.Chat.Adapters;
using Requestor.Domain.Model.Chat;
using Requestor.Application.Core.Chat.ChatBot.Renmenex;
using Requestor.Application.Core.Chat.ChatBot.Ixlebex;

namespace Requestor.Application.Core.Chat.Adapters
{
    #region Classes

    /// <summary>
    /// Generic base that keeps the session with its concrete interface type, so subclasses can pass
    /// it to hub constructors needing that type without casting.
    /// </summary>
    internal abstract class BasicChatSessionAdapter<TSession>
        : IChatSessionAdapter
        where TSession : IChatSession
    {
        #region Constructor

        public BasicChatSessionAdapter(TSession session)
        {
            _session = session;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set once by the constructor and read by subclasses; the Ixlebex adapter created from a
        /// bot configuration holds null here.
        /// </summary>
        protected TSession _session;

        #endregion

        #region Methods for chat hub purposes only

        /// <summary>
        /// Each override builds a new hub wrapper around the stored session, so every call returns
        /// a fresh object.
        /// </summary>
        public abstract IChatSession ToHubSession();

        #endregion

    }

    internal class ChatSessionAdapter
        : BasicChatSessionAdapter<IChatSession>
    {
        #region Constructor

        public ChatSessionAdapter(IChatSession session)
            : base(session)
        {
        }

        #endregion

        #region Methods for chat hub purposes only

        public override IChatSession ToHubSession()
        {
            return new ChatHubSession<IChatSession>(_session);
        }

        #endregion
    }

    internal class ChatGuestSessionAdapter
        : BasicChatSessionAdapter<IChatGuestSession>
    {
        #region Constructor

        public ChatGuestSessionAdapter(IChatGuestSession session)
            : base(session)
        {
        }

        #endregion

        #region Methods for chat hub purposes only

        public override IChatSession ToHubSession()
        {
            return new ChatHubGuestSession(_session);
        }

        #endregion
    }

    internal class ChatMessengerSessionAdapter
        : BasicChatSessionAdapter<IChatMessengerSession>
    {
        #region Constructor

        public ChatMessengerSessionAdapter(IChatMessengerSession session)
            : base(session)
        {
        }

        #endregion

        #region Methods for chat hub purposes only

        public override IChatSession ToHubSession()
        {
            return new ChatHubMessengerSession(_session);
        }

        #endregion
    }

    internal class ChatFacebookSessionAdapter
        : BasicChatSessionAdapter<IChatFacebookSession>
    {
        #region Constructor

        public ChatFacebookSessionAdapter(IChatFacebookSession session)
            : base(session)
        {
        }

        #endregion

        #region Methods for chat hub purposes only

        public override IChatSession ToHubSession()
        {
            return new ChatHubFacebookSession(_session);
        }

        #endregion
    }

    #endregion

    #region Factory

    internal static class AdaptersCreator
    {
        public static IChatSessionAdapter CreateChatSessionAdapter(IChatSession session)
        {
            // Type patterns are tested top to bottom and the first match wins. A session that
            // matches more than one listed type therefore gets the adapter of the earliest case,
            // and a new type must be placed above any listed type it also matches. A null session
            // matches no type pattern and reaches the default, which throws.
            switch (session)
            {
                case ChatRenmenexSession chatRenmenexSession:
                    return new ChatRenmenexSessionAdapter(chatRenmenexSession);

                case ChatIxlebexSession chatIxlebexSession:
                    return new ChatIxlebexSessionAdapter(chatIxlebexSession);

                case ChatFacebookSession chatFacebookSession:
                    return new ChatFacebookSessionAdapter(chatFacebookSession);

                case ChatMessengerSession chatMessengerSession:
                    return new ChatMessengerSessionAdapter(chatMessengerSession);

                case ChatGuestSession chatGuestSession:
                    return new ChatGuestSessionAdapter(chatGuestSession);

                case ChatSession chatSession:
                    return new ChatSessionAdapter(chatSession);

                default:
                    throw new Exception("Unknown session type");
            }
        }

        /// <summary>
        /// Builds a bot adapter from a profile's bot configuration rather than from a live session,
        /// so the adapter is created with a null session.
        /// </summary>
        public static IChatBotSessionAdapter CreateChatSessionAdapter(Domain.Model.Entities.ChatProfileBotConfiguration botConfuguration)
        {
            switch (botConfuguration)
            {
                case Domain.Model.Entities.ChatProfileIxlebexBotConfiguration _:
                    return new ChatIxlebexSessionAdapter(null);

                default:
                    // Only the Ixlebex bot configuration is supported; any other type, including
                    // null, throws.
                    throw new Exception("Unknown bot configuration type");
            }
        }
    }

    #endregion

}
