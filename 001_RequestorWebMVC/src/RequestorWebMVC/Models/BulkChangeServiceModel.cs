/*
 * Carries the chosen service id and the service tree dropdown entries offered when changing the
 * service of several tickets.
 */
using System.Collections.Generic;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about bulk change service.
    /// </summary>
    public class BulkChangeServiceModel
    {
        public int ServiceId { get; set; }

        public List<ServiceTreeDropDownListItem> Services { get; set; }
    }
}
