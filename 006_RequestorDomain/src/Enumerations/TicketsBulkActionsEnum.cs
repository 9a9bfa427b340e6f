/*
 * Numbers the two ticket bulk actions: tags at 1, categories at 2.
 */
namespace Requestor.Domain.Enumerations
{
    public enum TicketsBulkActionsEnum
    {
        TicketTags = 1,
        Categories = 2
    }
}
