/*
 * Links a ticket to a tag through the ticket id and tag name, which together form the composite
 * key. The selector reads the name through the domain TicketTag's Tag navigation, so that Tag must
 * be non-null when the selector runs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TicketTagODataModel
    {
        [Key]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public TicketODataModel Ticket { get; set; }

        [Key]
        [ForeignKey("Tag")]
        public string TagName { get; set; }
        public TagODataModel Tag { get; set; }

        /// <summary>
        /// data selector
        /// </summary>
        /// <returns></returns>
        public static Func<TicketTag, TicketTagODataModel> ODataSelector()
        {
            return sl => new TicketTagODataModel
            {
                TicketId = sl.Ticket_Id,
                TagName=sl.Tag.Name
            };
        }
    }
}
