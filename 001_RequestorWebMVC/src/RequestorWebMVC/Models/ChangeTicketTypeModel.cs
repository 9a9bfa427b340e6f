/*
 * Carries a ticket type with its select list, together with the service id and solver key sent
 * along with the ticket type change.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about changing ticket type.
    /// </summary>
    public class ChangeTicketTypeModel
    {
        public TicketTypeEnum TicketType { get; set; }

        public List<SelectListItem> TicketTypes { get; set; }
        
        public int ServiceId { get; set; }

        public string SolverKey { get; set; }
    }
}
