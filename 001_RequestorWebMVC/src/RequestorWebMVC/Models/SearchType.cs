/*
 * Search targets use the values 1 and 3 to 8; no member uses 2.
 */
namespace RequestorWebMVC.Models
{
    public enum SearchType
    {
        Tickets = 1,
        Customers = 3,
        KnowledgeBase = 4,
        Documents = 5,
        TicketStickyNotes = 6,
        GalsabexPackages = 7,
        Users = 8,
    }
}
