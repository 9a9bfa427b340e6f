/*
 * Carries the ticket list context (archive, view, sort) together with the positions and references
 * needed to step to the previous or next ticket.
 */
using System.Web;

namespace RequestorWebMVC.Models
{
    public class TicketNavigation
    {
        public bool? Archive { get; set; }
        public int? ViewId { get; set; }

        public string SortBy { get; set; }
        public bool? SortByDesc { get; set; }

        /// <summary>
        /// These are public fields rather than properties, so the default MVC binder does not fill
        /// them from a request.
        /// </summary>
        public int currentPosition;
        public int previousPosition;
        public int nextPosition;
        public bool showPrevious;
        public bool showNext;
        public string previousTicketREF;
        public string nextTicketREF;
        public int totalCount;
        public bool error;
    }
}
