/*
 * Numbers four kinds of timing statistic, 1 to 4, with no member at 0.
 */
namespace Requestor.Domain.Enumerations
{
    public enum StatisticsTypeEnum
    {
        FirstResponseTime = 1,
        FirstOperatorMessageReplyTime = 2,
        TicketWithoutOperatorTime = 3,
        OperatorMessageReplyTime = 4
    }
}
