/*
 * Model for a bulk tag action on tickets: the available actions and tags, plus the chosen action
 * and tag names.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    public class BulkActionTicketTagModel : BulkActionBaseModel
    {
        public List<SelectListItem> TicketsBulkActions { get; set; }
        /// <summary>
        /// Defaults to adding tags.
        /// </summary>
        public TicketTagActionEnum SelectedTicketTagAction { get; set; } = TicketTagActionEnum.Add;
        public List<TicketTag> TicketTags { get; set; }
        public List<string> SelectedTicketTags { get; set; }
    }
}
