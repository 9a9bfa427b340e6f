/*
 * Shapes for related-ticket views: a paged result for a Select2 ticket picker, the related tickets
 * of one ticket with a trash toggle, and a tree node tying a ticket to its related tickets and a
 * source id.
 */
using DataAnnotationsExtensions;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class Select2TicketPagedResult
	{
		public int PageNum { get; set; }
		public int PageSize { get; set; }
		public int Total { get; set; }
		public List<Select2TicketResult> Results { get; set; }
	}

    /// <summary>
    /// Lowercase property names become lowercase keys under default JSON serialization. The created
    /// field is already text, so date formatting happens wherever it is filled.
    /// </summary>
    public class Select2TicketResult
    {
        public int id { get; set; }
        public string subject { get; set; }
        public string ticketREF { get; set; }
        public string submitterFullName { get; set; }
        public string submitterEmail { get; set; }
        public string customerName { get; set; }
        public string created { get; set; }
        public string ticketState { get; set; }
    }

    public class TicketRelatedTicketModel
    {
        public bool ShowTrash { get; set; }
        public int TicketId { get; set; }
        public List<TicketRelatedTicket> RelatedTickets { get; set; }
    }

    public class TicketRelatedTreeModel
    {
        public Ticket Ticket;
        public List<TicketRelatedTicket> RelatedTickets;
        public int SourceId;
    }
}
