/*
 * Carries a chosen service id, the service tree dropdown entries, a ticket type and a solver key
 * used when changing a ticket's service.
 */
using System.Collections.Generic;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about change service.
    /// </summary>
    public class ChangeServiceModel
    {
        public int ServiceId { get; set; }

        public List<ServiceTreeDropDownListItem> Services { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        public string SolverKey { get; set; }
    }
}
