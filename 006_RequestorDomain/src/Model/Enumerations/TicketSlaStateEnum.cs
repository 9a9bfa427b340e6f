/*
 * Three SLA states, Running, Paused and Finished, numbered 1 to 3.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum TicketSlaStateEnum
    {
        Running = 1,
        Paused = 2,
        Finished = 3
    }
}
