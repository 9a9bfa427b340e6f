/*
 * Enumerates chat message kinds and groups them with extension predicates: sent by the user,
 * starting a conversation, ending it, or marking a call. Each predicate is a plain membership test
 * with no shared state, so callers may combine them in any order.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public enum ChatMessageType
    {
        Common = 0,
        /// <summary>
        /// Implicit values follow Common in declaration order, so Join is 1 and CallEnd is 14;
        /// inserting a member renumbers every later one.
        /// </summary>
        Join,
        Add,
        PassOn,
        Offer,
        Refuse,
        Close,
        Enter,
        Leave,
        ConnectionLost,
        Attachments,
        CommonIncomplete,
        Automation,
        CallStart,
        CallEnd

    }

    public static class ChatMessageTypeExtensions
    {
        /// <summary>
        /// сообщения, которые отправлены пользователем
        /// </summary>
        public static bool SentByUser(this ChatMessageType type)
        {
            // CommonIncomplete is not counted as user-sent.
            return type == ChatMessageType.Common
                || type == ChatMessageType.Attachments;
        }

        /// <summary>
        /// сообщения, которыми начинается переписка
        /// </summary>
        public static bool IsStartingType(this ChatMessageType type)
        {
            // No kind is both starting and ending; Offer, Refuse and Automation are neither.
            return type == ChatMessageType.Add
                || type == ChatMessageType.Enter
                || type == ChatMessageType.Join
                || type == ChatMessageType.PassOn;
        }

        /// <summary>
        /// сообщения, которыми заканчивается переписка
        /// </summary>
        public static bool IsEndingType(this ChatMessageType type)
        {
            return type == ChatMessageType.Close
                || type == ChatMessageType.ConnectionLost
                || type == ChatMessageType.Leave;
        }

        public static bool IsCallType(this ChatMessageType type)
        {
            return type == ChatMessageType.CallStart || type == ChatMessageType.CallEnd;
        }
    }
}
