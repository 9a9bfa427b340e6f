using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Entities;
using ChatGuestSession = Requestor.Domain.Model.Chat.ChatGuestSession;
using Requestor.Infrastructure.Repository.EF;

using System.Web;

namespace Requestor.Application.Core.Chat
{
    /// <summary>
    /// static helper functions for operator chat
    /// </summary>
    public static class ChatUtils
    {
        /// <summary>
        /// One table row per text message, sender and text, for the missed chat e-mail.
        /// </summary>
        public static string ComposeMissedChatMessages(this ChatGuestSession session)
        {
            return string.Concat(session.GetMessages().OfType<ChatTextMessage>().Select(m =>
                $"<tr><td>{HttpUtility.HtmlEncode(m.FullName)} :</td><td>{m.Text}</td></tr>"));
        }

        /// <summary>
        /// The only element matching the predicate, or the default when none or several match.
        /// </summary>
        public static T SingleWhenOnly<T>(this IEnumerable<T> source, Func<T, bool> predicate = null)
        {
            var matches = (predicate == null ? source : source.Where(predicate)).Take(2).ToList();
            return matches.Count == 1 ? matches[0] : default(T);
        }

        const int SessionIdLength = 26;             // must be lower then 32, because SessionId used as user name for SignalR and there is restriction on //
                                                    //    user name length in SignalR backplane (in our case SQL database)

        static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// return text of an event message according to localized strings
        /// </summary>
        public static string EventMessageTypeToText(ChatMessageType type, string text, string senderFullName, string user2FullName)
        {
            // Explicit text always wins over the localized template, even for event types the
            // switch does not know.
            if (!string.IsNullOrEmpty(text)) { return text; }
            switch (type)
            {
                case ChatMessageType.Join:
                    return string.Format(Chat.UserJoinedChat, senderFullName);
                case ChatMessageType.Add:
                    return string.Format(Chat.UserAcceptedChatFromOperator, senderFullName, user2FullName);
                case ChatMessageType.PassOn:
                    return string.Format(Chat.UserPassedChatOnFromOperator, senderFullName, user2FullName);
                case ChatMessageType.Offer:
                    return string.Format(Chat.OperatorOfferedChat, senderFullName, user2FullName);
                case ChatMessageType.Refuse:
                    // A refusal with no second user uses the single-name template.
                    if (user2FullName == null) { return string.Format(Chat.UserRefusedChat, senderFullName); }
                    return string.Format(Chat.UserRefusedChatFromOperator, senderFullName, user2FullName);
                case ChatMessageType.Close:
                    return string.Format(Chat.OperatorClosedChat, senderFullName);
                case ChatMessageType.Enter:
                    return string.Format(Chat.OperatorEnteredToChat, senderFullName);
                case ChatMessageType.Leave:
                    return string.Format(Chat.OperatorLeftChat, senderFullName);
                case ChatMessageType.ConnectionLost:
                    return string.Format(Chat.OperatorLostConnectionWithChat, senderFullName);
                case ChatMessageType.CallStart:
                    return string.Format(Chat.OperatorStartedCall, senderFullName);
                case ChatMessageType.CallEnd:
                    return string.Format(Chat.UserEndedCall, senderFullName);
                // Any message type without a template throws, so each new event type needs a case
                // here.
                default:
                    throw new Exception("Unknown event type.");
            }
        }

        public static string EventMessageTypeToText(ChatMessage message)
        {
            return EventMessageTypeToText(message.Type, message.Text, message.SenderFullName, message.User2FullName);
        }

        /// <summary>
        /// Generate random string with choice of characters
        /// |char | meaning |
        /// |a    | letters |
        /// |A    | capital letters |
        /// |#    | numbers |
        /// |!    | special characters |
        /// </summary>
        public static string RandomString(int length, string chars)
        {
            // Builds the alphabet from the flag characters in chars. Order and repeats of the
            // flags do not matter, so "aA" and "Aa" give the same 52-letter pool.
            var sb = new StringBuilder();
            if (chars.Contains('a')) { sb.Append("abcdefghijklmnopqrstuvwxyz"); }
            if (chars.Contains('A')) { sb.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZ"); }
            if (chars.Contains('#')) { sb.Append("0123456789"); }
            if (chars.Contains('!')) { sb.Append(@"~`!@#$%^&*()_+-={}[]:"";'<>?,./|\"); }
            var sb2 = new StringBuilder();
            // Each character is drawn on its own from the pooled alphabet, so the result is always
            // exactly length characters. A length of 0 or less gives an empty string.
            for (int i = length; i > 0; i--) { sb2.Append(sb[RandomIndex(sb.Length)]); }
            return sb2.ToString();
        }

        static int RandomIndex(int maxExclusive)
        {
            var bytes = new byte[4];
            random.GetBytes(bytes);
            // Reduces a cryptographically random 32-bit value into 0..maxExclusive-1. A
            // maxExclusive of 0 throws a DivideByZeroException, so the caller must supply at least
            // one character class.
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxExclusive);
        }

        /// <summary>
        /// 26 lowercase letters give 26^26 possible ids while staying under the 32-character limit
        /// noted on SessionIdLength.
        /// </summary>
        public static string RandomSessionId() { return RandomString(SessionIdLength, "a"); }

        /// <summary>
        /// Unix time difference. UTC time.
        /// </summary>
        public static DateTime FromUnixTime(long unixTime) { return epoch.AddSeconds(unixTime); }
        /// <summary>
        /// Milliseconds since the Unix epoch, in UTC. Using long avoids the int overflow of
        /// millisecond timestamps.
        /// </summary>
        public static DateTime FromUnixMilisecondsTime(long unixTime) { return epoch.AddMilliseconds(unixTime); }
        public static DateTime FromFacebookTime(string time)
        {
            // For iOS messages 7 digits accuracy, while C# DateTime only from 7 digits accuracy (micro seconds) cannot be parsed (without lost of accuracy)
            // therefore we use Unix time. But in Unix time miliseconds are in int and since March 2020 are not enough --> we must parse long
            // See https://stackoverflow.com/questions/50350797/facebook-messages-sent-at-time-weird-date-time-format-from-webhooks
            if (long.TryParse(time, out long ms)) 
            {
                // A non-numeric or out-of-range string returns default(DateTime), not an
                // exception, so callers must check for DateTime.MinValue.
                return FromUnixMilisecondsTime(ms);
            } else { return default; }
        }

        public static string PlainTextToHtmlMessageText(this string plainText)
        {
            // Null passes through unchanged, so a missing text stays missing and never becomes an
            // empty HTML string.
            if (plainText == null) {  return null; }
            return plainText.PlainText2Html().ActiveHyperlinks();
        }

        /// <summary>
        /// Adds chat message with proper implications to chat status.
        /// </summary>
        public static void AddMessageToDatabase(ChatBaseMessage message, IChatService chatService, bool asynchronously = true)
        {
            // Callers that need the message stored before they continue must pass false.
            if (asynchronously)
            {
                // Runs on a pool thread. The thread's DbContext is released in finally, so a
                // pooled thread never carries a stale context into its next task. Exceptions
                // inside the task are not seen by the caller.
                Task.Run(() => {
                    try { InnerAddMessageToDatabase(message, chatService); }
                    finally { DbContextManager.RemoveCurrentThreadDbContext(); }
                });
            }
            else { InnerAddMessageToDatabase(message, chatService); }
        }

        static void InnerAddMessageToDatabase(ChatBaseMessage message, IChatService chatService)
        {
            chatService.AddChatMessageToSession(message);
            // Status updates apply only to messages in a guest session that were not sent by the
            // guest, i.e. messages from the host or operator side.
            if (ChatMemoryStorage.GetSessionBySessionId(message.SessionId) is ChatGuestSession session && session.GuestProviderKey != message.UserProviderKey)
            {
                if (message.Type.IsStartingType())
                {
                    // host session can be fulfilled when the host send very first message.
                    // the host accepted a chat - his expression is with true attitude 
                    if (session.Expressions.SingleWhenOnly(e => e.Value.Attitude == true).Key != null) { chatService.FulfillSessionIfNeeded(message.SessionId); return; }
                }
                // Reference comparison, so only the very instance stored as the session's first
                // operator message sets the waiting length.
                if (object.ReferenceEquals(session.FirstOperatorMessage, message))
                {
                    chatService.SetHostWaitingLengthIfNeeded(message.SessionId);
                }
                else if (message.Type.IsEndingType())
                {
                    // The chat length is recorded on an ending message only when no participant
                    // still holds a positive attitude.
                    if (!(session.Expressions.Any(e => e.Value.Attitude == true))) { chatService.SetChatLengthIfNeeded(message.SessionId); }
                }
            }
        }

#region Process client messages

        //ClientMessageScaffold is a result of a click on chat client ChatInputOption. Upon this click a ClientMessageScaffold is sent to a server. 
        //Server creates a ChatAutomationMessage or ChatBotMessage and adds it to respective ChatSession. This approach was chosen because of security - 
        //    client cannot send a message with "automation sender ID".

        public static void ProcessClientMessagesScaffolds(this ChatGuestSession session, ClientBundle clientBundle)
        {
            // Scaffolds are replayed in client timestamp order, so session messages keep the order
            // of the clicks and not the order they arrived.
            foreach (var clientMessageScaffold in clientBundle.ClientMessagesScaffolds.OrderBy(ta => ta.Date)) 
            { 
                session.ProcessClientMessageScaffold(clientMessageScaffold, clientBundle.ClientTimeDiff);  
            }
        }

        /// <summary>
        /// Returns the created message in a list. Any type other than the three handled here
        /// throws, and nothing is added to the session in that case.
        /// </summary>
        public static IEnumerable<ChatBaseMessage> ProcessClientMessageScaffold(this ChatGuestSession session, ClientMessageScaffold clientMessageScaffold, long clientTimeDiff)
        {
            IList<ChatBaseMessage> messages = new List<ChatBaseMessage>(1);
            // The client timestamp in milliseconds is shifted by the client's clock offset. For
            // example, Date 1000 with clientTimeDiff -200 gives the epoch plus 0.8 s. The
            // resulting DateTime has an unspecified Kind, unlike the UTC epoch field.
            DateTime date = new DateTime(1970,1,1).AddMilliseconds(clientMessageScaffold.Date + clientTimeDiff);
            switch (clientMessageScaffold.Type)
            {
                case ChatMessageType.BotOptions:
                case ChatMessageType.BotCommon:            // ChatBot messages
                    var chatBotMessage = new ChatBotMessage(null, clientMessageScaffold.Text, clientMessageScaffold.Text, date, string.Empty, clientMessageScaffold.FullName, session.SessionId, false);
                    session.AddMessage(chatBotMessage);
                    messages.Add(chatBotMessage);
                    break;
                case ChatMessageType.Automation:                     // Automation (non-bot) messages
                    var automationMessage = new ChatAutomationMessage(null, clientMessageScaffold.Text, clientMessageScaffold.Text, date, string.Empty, clientMessageScaffold.FullName, session.SessionId);
                    session.AddMessage(automationMessage);
                    messages.Add(automationMessage);
                    break;
                default:
                    throw new Exception("Unknown client message scaffold type.");
            }
            return messages;
        }
#endregion
    }


#region Classes

    /// <summary>
    /// Holds the client's clock offset in milliseconds together with the scaffolds that are
    /// corrected by it.
    /// </summary>
    public class ClientBundle
    {
        public ClientBundle(long clientTimeDiff, IEnumerable<ClientMessageScaffold> clientMessagesScaffolds)
        {
            this.ClientTimeDiff = clientTimeDiff;
            this.ClientMessagesScaffolds = clientMessagesScaffolds;
        }

        public long ClientTimeDiff { get; }
        public IEnumerable<ClientMessageScaffold> ClientMessagesScaffolds { get; }
    }
#endregion
}
