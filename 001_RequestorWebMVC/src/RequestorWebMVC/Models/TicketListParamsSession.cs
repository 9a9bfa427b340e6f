/*
 * Plain holder of an apply flag, current page and optional cursor ticket id.
 */
namespace RequestorWebMVC.Models
{
    public class TicketListParamsSession
    {
        public bool Apply;

        public int CurrentPage;

        public int? CursorTicketId;
    }
}
