/*
 * Carries the list of bulk actions offered in the ticket bulk-actions dialog.
 */
using System.Collections.Generic;
using Requestor.Domain.Enumerations;
using ModelResources;
using GlobalResources;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class LoadTicketsBulkActionsDialogModel
    {
        public List<SelectListItem> TicketsBulkActions { get; set; }
    }
}
