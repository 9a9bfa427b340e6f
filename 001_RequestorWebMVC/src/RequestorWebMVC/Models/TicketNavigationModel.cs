/*
 * Carries the state for stepping between tickets in a list: the list's view, archive flag and sort
 * order, the current position and total, and the previous and next ticket ids. Both Show flags
 * default to true.
 */
using System;

namespace RequestorWebMVC.Models {
    public class TicketNavigationModel {

        public bool? Archive { get; set; }

        public int? ViewId { get; set; }

        public String SortBy { get; set; }

        public Boolean SortByDesc { get; set; }

        public int? CurrentPosition { get; set; }

        public int? PreviousTicketId { get; set; }

        public bool ShowPrevious { get; set; } = true;

        public int? NextTicketId { get; set; }
        public bool ShowNext { get; set; } = true;

        public bool RedirectToTicketList;
        public bool FallOut;

        public int? TotalCount {get;set;}
    }
}
