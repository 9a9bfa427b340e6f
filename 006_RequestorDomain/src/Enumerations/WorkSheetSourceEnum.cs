/*
 * Picks tickets (1), ticket tasks (2) or both (3) as the source.
 */
namespace Requestor.Domain.Enumerations
{
    public enum WorkSheetSourceEnum
    {
        Tickets = 1,
        TicketTasks = 2,
        TicketsAndTicketTasks = 3
    }
}
