/*
 * Maps a domain PriorityValue to an OData entity tied to its parent priority through PriorityId.
 * The selector copies only the id, name and PriorityId, so Priority and TicketPriorities stay
 * null.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class PriorityValueODataModel
    {
        [Key]
        public int PriorityValueId { get; set; }
        public string Name { get; set; }

        [ForeignKey("Priority")]
        public int PriorityId { get; set; }
        public PriorityODataModel Priority { get; set; }
        public virtual ICollection<TicketPriorityODataModel> TicketPriorities { get; set; }

        public static System.Func<PriorityValue, PriorityValueODataModel> ODataSelector()
        {
            return sl => new PriorityValueODataModel
            {
                PriorityValueId = sl.Id,
                Name = sl.Name,
                PriorityId = sl.PriorityId,
            };
        }
    }
}
