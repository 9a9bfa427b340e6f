using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Controllers.OData.Models
{
    /// <summary>
    /// Base for ticket event shapes. TicketEventODataModel inherits Id as its key, together with
    /// the ticket link, the timestamp and the privacy flag.
    /// </summary>
    public class TicketMessageODataModel
    {   /// <summary>
        /// Simple identifier for an event.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Ties each message to one ticket by id.
        /// </summary>
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public TicketODataModel Ticket { get; set; }

        /// <summary>
        /// A date time stamp of when the Event occurred.
        /// </summary>
        public DateTime CreatedUtc { get; set; }

        /// <summary>
        /// Indicates if the event content is hidden from lower permissioned
        /// users.
        /// </summary>
        public bool Private { get; set; }
    }
}
