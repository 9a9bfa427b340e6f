/*
 * Turns domain chat messages into hub message wrappers that Newtonsoft.Json can serialize. The
 * factory picks the wrapper class from the exact runtime type of the message. Every wrapper's
 * constructor looks up the sender's membership user by provider key. Sender details such as color,
 * initials, photo and operator status come from that lookup, and they are left out of the JSON
 * when no user is found. Text, incomplete, automation and bot wrappers share the Text property
 * through the generic text base.
 */
using System;
using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public static class ChatHubMessage
    {
        /// <summary>
        /// The runtime type decides the wrapper, not TMessage. A ChatBotMessage&lt;int&gt; passed
        /// as ChatBaseMessage still gets a ChatHubBotMessage&lt;int&gt;.
        /// </summary>
        public static IChatBaseMessage ChatHubMessageFactory<TMessage>(TMessage message) where TMessage: ChatBaseMessage
        {
            Type messageType;

            // The types are compared exactly. A ChatIncompleteMessage therefore matches its own
            // branch and not the ChatTextMessage one. Any type not listed here, such as
            // ChatBotMessage<string>, throws ArgumentException.
            if (message.GetType() == typeof(ChatTextMessage)) messageType = typeof(ChatHubTextMessage);
            else if (message.GetType() == typeof(ChatEventMessage)) messageType = typeof(ChatHubEventMessage);
            else if (message.GetType() == typeof(ChatIncompleteMessage)) messageType = typeof(ChatHubIncompleteMessage);
            else if (message.GetType() == typeof(ChatAutomationMessage))
                messageType = typeof(ChatHubAutomationMessage);
            else if (message.GetType() == typeof(ChatBotMessage)) messageType = typeof(ChatHubBotMessage);
            else if (message.GetType() == typeof(ChatBotMessage<int>)) messageType = typeof(ChatHubBotMessage<int>);
            else if (message.GetType() == typeof(ChatBotMessage<object>)) messageType = typeof(ChatHubBotMessage<object>);
            else throw new ArgumentException("Unknown message type.");

            // Activator calls the wrapper's constructor that takes the message, so every listed
            // wrapper needs a public constructor with that single argument.
            return (IChatBaseMessage)Activator.CreateInstance(messageType, message);
        }
    }

    public abstract class ChatHubBaseMessage<TMessage>: IChatBaseMessage where TMessage: ChatBaseMessage
    {
        protected TMessage _message;
        /// <summary>
        /// This is null when no membership user matches the message's provider key.
        /// </summary>
        protected MembershipUserR _user;

        #region Constructors
        public ChatHubBaseMessage(TMessage message)
        {
            _message = message;
            _user = MembershipR.GetUserByUserProviderKey(message.UserProviderKey);
        }
        #endregion

        #region Implementation of IChatBaseMessage
        public int Id => _message.Id;

        public DateTime Date => _message.Date;

        public bool FromOperator
        {
            get
            {
                // A message whose provider key is empty counts as coming from an operator.
                // Otherwise the found user's operator flag decides, and the result is false when
                // no user was found.
                if (_message.UserProviderKey == string.Empty)
                    return true;
                return _user?.IsOperator ?? false;
            }
        }

        public string UserProviderKey => _message.UserProviderKey;

        /// <summary>
        /// The name stored on the message takes priority. The membership user's name is used only
        /// when the message has none.
        /// </summary>
        public string FullName => _message.FullName ?? _user?.FullName;

        public string Color => _user?.Color;
        /// <summary>
        /// Newtonsoft.Json calls ShouldSerializeX methods to decide whether to write property X.
        /// Here and in the pairs below, the sender fields are left out when the lookup found no
        /// user.
        /// </summary>
        public bool ShouldSerializeColor()
        {
            return _user != null;
        }

        public string Initials => _user?.Initials;
        public bool ShouldSerializeInitials()
        {
            return _user != null;
        }

        public bool HasPhoto => _user?.HasPhoto ?? false;
        public bool ShouldSerializeHasPhoto()
        {
            return _user != null;
        }

        public string PhotoUrlHash => _user?.PhotoUrlHash;
        public bool ShouldSerializePhotoUrlHash()
        {
            return _user != null;
        }

        public bool Anonymized => _user.User.Anonymized;
        public bool ShouldSerializeAnonymized()
        {
            return _user != null;
        }

        public string SessionId => _message.SessionId;

        public ChatMessageType Type => _message.Type;
        #endregion
    }

    /// <summary>
    /// This is the concrete wrapper for plain text messages. The abstract generic base lets the
    /// more specific text wrappers share Text.
    /// </summary>
    public class ChatHubTextMessage: ChatHubTextMessage<ChatTextMessage>, IChatTextMessage
    {
        #region Constructors
        public ChatHubTextMessage(ChatTextMessage message): base(message) {}
        #endregion
    }

    public abstract class ChatHubTextMessage<TMessage>: ChatHubBaseMessage<TMessage>, IChatTextMessage where TMessage: ChatTextMessage
    {
        #region Constructors
        public ChatHubTextMessage(TMessage message): base(message) {}
        #endregion

        #region Implementation of IChatTextMessage
        public string Text => _message.Text;
        #endregion
    }

    public class ChatHubEventMessage: ChatHubBaseMessage<ChatEventMessage>
    {
        #region Constructors
        public ChatHubEventMessage(ChatEventMessage message): base(message) {}
        #endregion

        public string User2ProviderKey => _message.User2ProviderKey;

        public string User2FullName => _message.User2FullName;
    }

    public class ChatHubIncompleteMessage: ChatHubTextMessage<ChatIncompleteMessage>
    {
        #region Constructors
        public ChatHubIncompleteMessage(ChatIncompleteMessage message): base(message) {}
        #endregion

        public int IncompleteMessageLength => _message.IncompleteMessageLength;
    }

    public class ChatHubAutomationMessage: ChatHubTextMessage<ChatAutomationMessage>
    {
        #region Constructors
        public ChatHubAutomationMessage(ChatAutomationMessage message): base(message) {}
        #endregion
    }

    /// <summary>
    /// The generic bot wrapper carries typed options for the int and object cases the factory
    /// creates.
    /// </summary>
    public class ChatHubBotMessage<T>: ChatHubTextMessage<ChatBotMessage<T>>, IChatBotMessage<T>, IChatBotMessage
    {
        #region Constructors
        public ChatHubBotMessage(ChatBotMessage<T> message): base(message) {}
        #endregion

        #region Implementation of IChatBotMessage<T>
        public IEnumerable<Option<T>> Options => _message.Options;
        /// <summary>
        /// Options is left out of the JSON when the message has none.
        /// </summary>
        public bool ShouldSerializeOptions()
        {
            return Options != null;
        }
        #endregion

        #region Implementation of IChatBotMessage
        /// <summary>
        /// Reads the flag through the non-generic ChatBotMessage view of the wrapped message.
        /// </summary>
        public bool EndChatBotModeOption => ((ChatBotMessage)_message).EndChatBotModeOption;

        /// <summary>
        /// ChatBot is always true on bot wrappers, which marks these messages as bot messages to
        /// clients.
        /// </summary>
        public bool ChatBot => true;
        #endregion
    }

    public class ChatHubBotMessage: ChatHubTextMessage<ChatBotMessage>, IChatBotMessage
    {
        #region Constructors
        public ChatHubBotMessage(ChatBotMessage message): base(message) {}
        #endregion

        #region Implementation of IChatBotMessage
        public bool EndChatBotModeOption => _message.EndChatBotModeOption;

        public bool ChatBot => true;
        #endregion
    }
}
