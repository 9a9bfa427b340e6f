/*
 * Captures the arguments for each kind of chat session so that creation can be deferred. Callers
 * build a parameter object and later call InvokeChatSessionFactory, which forwards the stored
 * values to the matching ChangableObjectFactories method. Message history is held as a Lazy, so it
 * is produced only when the factory runs; a null Lazy passes null messages. Because Lazy caches
 * its value, invoking the same object twice reuses one message sequence while creating and
 * announcing two separate sessions.
 */
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Entities;
using ChatFacebookSession = Requestor.Domain.Model.Chat.ChatFacebookSession;
using ChatGuestSession = Requestor.Domain.Model.Chat.ChatGuestSession;
using ChatMessengerSession = Requestor.Domain.Model.Chat.ChatMessengerSession;
using ChatSession = Requestor.Domain.Model.Chat.ChatSession;
using System;
using System.Collections.Generic;

namespace Requestor.Application.Core.Chat
{
    /// <summary>
    /// TSession ties each parameter class to the session type its factory returns.
    /// </summary>
    internal abstract class ChatSessionFactoryParams<TSession> : IChatSessionFactoryParams<TSession>
        where TSession : IChatSession
    {
        public string SessionId { get; }
        /// <summary>
        /// May be null; each subclass reads it with Messages?.Value at invocation time.
        /// </summary>
        public Lazy<IEnumerable<ChatBaseMessage>> Messages { get; }

        public ChatSessionFactoryParams(string sessionId, Lazy<IEnumerable<ChatBaseMessage>> messages = null)
        {
            SessionId = sessionId;
            Messages = messages;
        }

        public abstract TSession InvokeChatSessionFactory();
    }

    internal class ChatBaseSessionFactoryParams : ChatSessionFactoryParams<ChatSession>
    {
        /// <summary>
        /// No id is taken, and the factory builds its session without reading SessionId.
        /// </summary>
        public ChatBaseSessionFactoryParams() : base(string.Empty)
        {
        }

        public override ChatSession InvokeChatSessionFactory()
        {
            return ChangableObjectFactories.ChatBaseSessionFactory();
        }
    }

    /// <summary>
    /// Adds the profile, client bundle and waiting message shared by the guest-style sessions.
    /// </summary>
    internal abstract class ChatGuestSessionFactoryParams<TSession> : ChatSessionFactoryParams<TSession>
        where TSession : ChatGuestSession
    {
        public ChatTextMessage WaitingMessage { get; }
        public ChatProfile ChatProfile { get; }
        public ClientBundle ClientBundle { get; }

        public ChatGuestSessionFactoryParams(string sessionId, ChatProfile chatProfile, ClientBundle clientBundle, ChatTextMessage waitingMessage = null
            , Lazy<IEnumerable<ChatBaseMessage>> messages = null) : base(sessionId, messages)
        {
            ChatProfile = chatProfile;
            WaitingMessage = waitingMessage;
            ClientBundle = clientBundle;
        }

        /// <summary>
        /// Redeclared abstract so that each concrete guest-style class must supply its own factory
        /// call.
        /// </summary>
        public abstract override TSession InvokeChatSessionFactory();
    }

    internal class ChatGuestSessionFactoryParams : ChatGuestSessionFactoryParams<ChatGuestSession>
    {
        public ChatGuestSessionFactoryParams(string sessionId, ChatProfile chatProfile, ClientBundle clientBundle, ChatTextMessage waitingMessage = null, Lazy<IEnumerable<ChatBaseMessage>> messages = null)
            : base(sessionId, chatProfile, clientBundle, waitingMessage, messages)
        {
        }

        public override ChatGuestSession InvokeChatSessionFactory()
        {
            return ChangableObjectFactories.ChatGuestSessionFactory(SessionId, ChatProfile, ClientBundle, WaitingMessage, Messages?.Value);
        }
    }

    internal class ChatMessengerSessionFactoryParams : ChatSessionFactoryParams<ChatMessengerSession>
    {
        public ChatMessengerSessionFactoryParams(string sessionId, Lazy<IEnumerable<ChatBaseMessage>> messages = null) : base(sessionId, messages)
        {
        }

        public override ChatMessengerSession InvokeChatSessionFactory()
        {
            return ChangableObjectFactories.ChatMessengerSessionFactory(SessionId, Messages?.Value);
        }
    }

    internal class ChatFacebookSessionFactoryParams : ChatGuestSessionFactoryParams<ChatFacebookSession>
    {
        /// <summary>
        /// The sender PSID doubles as the session id, and no client bundle is kept.
        /// </summary>
        public ChatFacebookSessionFactoryParams(ChatProfile chatProfile, string senderPsid, string pageId, string pageName, ChatTextMessage waitingMessage, Lazy<IEnumerable<ChatBaseMessage>> messages = null)
            : base(senderPsid, chatProfile, null, waitingMessage, messages)
        {
            PageId = pageId;
            PageName = pageName;
        }

        /// <summary>
        /// An alias of SessionId, so both names always hold the same value.
        /// </summary>
        public string SenderPsid => SessionId;
        public string PageId { get; }
        public string PageName { get; }

        public override ChatFacebookSession InvokeChatSessionFactory()
        {
            // Only the profile's Key is forwarded, not the whole profile.
            return ChangableObjectFactories.ChatFacebookSessionFactory(SessionId, ChatProfile.Key, SenderPsid, PageId, PageName, WaitingMessage, Messages?.Value);
        }
    }

    internal class ChatIxlebexSessionFactoryParams : ChatGuestSessionFactoryParams<ChatIxlebexSession>
    {
        /// <summary>
        /// WaitingMessage is accepted and stored, but the factory call below passes none.
        /// </summary>
        public ChatIxlebexSessionFactoryParams(string sessionId, ChatProfile chatProfile, ClientBundle clientBundle, ChatTextMessage waitingMessage, Lazy<IEnumerable<ChatBaseMessage>> messages = null)
            : base(sessionId, chatProfile, clientBundle, waitingMessage, messages)
        {
        }

        public override ChatIxlebexSession InvokeChatSessionFactory()
        {
            return ChangableObjectFactories.ChatIxlebexSessionFactory(SessionId, ChatProfile, ClientBundle, Messages?.Value);
        }
    }

    internal class ChatRenmenexSessionFactoryParams : ChatGuestSessionFactoryParams<ChatRenmenexSession>
    {
        public ChatRenmenexSessionFactoryParams(string sessionId, ChatProfile chatProfile, ClientBundle clientBundle, ChatTextMessage waitingMessage, Lazy<IEnumerable<ChatBaseMessage>> messages = null)
            : base(sessionId, chatProfile, clientBundle, waitingMessage, messages)
        {
        }

        public override ChatRenmenexSession InvokeChatSessionFactory()
        {
            // As with Ixlebex, the stored WaitingMessage is not forwarded, because this factory
            // takes none.
            return ChangableObjectFactories.ChatRenmenexSessionFactory(SessionId, ChatProfile, ClientBundle, Messages?.Value);
        }
    }
}
