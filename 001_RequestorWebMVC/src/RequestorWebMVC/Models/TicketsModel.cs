using System.Collections.Generic;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Settings of the ticket list as the list posts them (tab, view or draft, rules, paging,
    /// sorting); TicketsController builds the list query and the export from it and keeps it in
    /// a cookie and the session between requests.
    /// </summary>
    public class TicketsModel
    {
        public TicketsTabEnum SelectedDataSource { get; set; }

        /// <summary>
        /// Saved view shown on the View tab.
        /// </summary>
        public int? ViewId { get; set; }

        /// <summary>
        /// Unsaved draft of the view rules.
        /// </summary>
        public int? DraftId { get; set; }

        /// <summary>
        /// The draft id is restored from the cookie only when this is set.
        /// </summary>
        public bool UseDraftId { get; set; }

        public BaseTicketSetEnum BaseTicketSet { get; set; }

        /// <summary>
        /// Rules as the view editor posts them.
        /// </summary>
        public List<ViewRuleModel> RulesModel { get; set; }

        public bool Archive { get; set; }
        public bool IncludeClosed { get; set; }
        public bool IncludeManagerTickets { get; set; }
        public bool IncludeSuperOperatorTickets { get; set; }

        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public int? CursorTicketId { get; set; }

        public string SortBy { get; set; }
        public bool SortByDesc { get; set; }

        /// <summary>
        /// Columns of the list for the current user.
        /// </summary>
        public List<CustomColumn> CustomColumns { get; set; }
    }
}
