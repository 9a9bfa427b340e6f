/*
 * Groups ChatMessageType values with five predicates: sent by a user, sent by a bot, starting,
 * ending and call. The groups share no member, so any one type answers true to at most one
 * predicate. Types such as Offer, Refuse, Automation or OfflineMessage answer false to all five.
 */
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Enumerations
{
    public static class ChatMessageTypeExtensions
    {
        public static bool SentByUser(this ChatMessageType type)
        {
            // CommonIncomplete (11) is not counted here, only Common (0) and Attachments (10).
            return type == ChatMessageType.Common || type == ChatMessageType.Attachments;
        }

        public static bool SentByBot(this ChatMessageType type)
        {
            return type == ChatMessageType.BotOptions || type == ChatMessageType.BotCommon;
        }

        public static bool IsStartingType(this ChatMessageType type)
        {
            return type == ChatMessageType.Add || type == ChatMessageType.Enter || type == ChatMessageType.Join || type == ChatMessageType.PassOn;
        }

        public static bool IsEndingType(this ChatMessageType type)
        {
            return type == ChatMessageType.Close || type == ChatMessageType.Leave || type == ChatMessageType.ConnectionLost;
        }

        public static bool IsCallType(this ChatMessageType type)
        {
            return type == ChatMessageType.CallStart || type == ChatMessageType.CallEnd;
        }
    }
}
