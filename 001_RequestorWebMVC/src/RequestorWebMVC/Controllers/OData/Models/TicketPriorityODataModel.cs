/*
 * Records which value a ticket holds for a given priority, keyed by the ticket id and priority id
 * together. PriorityValueId is nullable, so a ticket can carry a priority with no value chosen.
 * The selector copies just the three ids.
 */
using Requestor.Domain.Model.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TicketPriorityODataModel
    {
        [Key]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public TicketODataModel Ticket { get; set; }

        [Key]
        [ForeignKey("Priority")]
        public int PriorityId { get; set; }
        public PriorityODataModel Priority { get; set; }

        /// <summary>
        /// A null PriorityValueId leaves the PriorityValue navigation with nothing to resolve.
        /// </summary>
        [ForeignKey("PriorityValue")]
        public int? PriorityValueId { get; set; }
        public PriorityValueODataModel PriorityValue { get; set; }

        /// <summary>
        /// make data selector
        /// </summary>
        /// <returns></returns>
        public static System.Func<TicketPriority, TicketPriorityODataModel> ODataSelector()
        {
            return sl => new TicketPriorityODataModel
            {
                TicketId = sl.TicketId,
                PriorityId = sl.PriorityId,
                PriorityValueId = sl.PriorityValueId,
            };
        }
    }
}
