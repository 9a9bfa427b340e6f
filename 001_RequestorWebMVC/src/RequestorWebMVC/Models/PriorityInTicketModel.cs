using System.Web.Mvc;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about priority in ticket.
    /// </summary>
    public class PriorityInTicketModel
    {
        /// <summary>
        /// Priority is a field, not a property, so MVC model binding fills only the id properties.
        /// </summary>
        public int PriorityId { get; set; }

        // ReSharper disable InconsistentNaming

        public int? PriorityValueId { get; set; }

        public int? PriorityUrgencyId { get; set; }

        public int? PriorityImpactId { get; set; }

        public Priority Priority;
    }
}
