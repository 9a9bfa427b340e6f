/*
 * Numbers chat message kinds 0 to 19 with no gaps; Common at 0 is the default value, and
 * ChatMessageTypeExtensions sorts these into groups by sender and by start, end or call.
 */
namespace Requestor.Domain.Enumerations
{
    public enum ChatMessageType
    {
        Common = 0,
        Join = 1,
        Add = 2,
        PassOn = 3,
        Offer = 4,
        Refuse = 5,
        Close = 6,
        Enter = 7,
        Leave = 8,
        ConnectionLost = 9,
        Attachments = 10,
        CommonIncomplete = 11,
        Automation = 12,
        CallStart = 13,
        CallEnd = 14,
        BotOptions = 15,
        BotCommon = 16,
        OperatorMessageReceivedAck = 17,
        OfflineMessage = 18,
        FormPostedTemplateA = 19,
    }
}
