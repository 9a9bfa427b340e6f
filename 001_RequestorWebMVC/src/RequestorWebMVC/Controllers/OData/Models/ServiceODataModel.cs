/*
 * Projects a domain Service into a flat OData entity with its id, name and department flag. The
 * selector leaves Tickets unset; tickets point here through their own ServiceId.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class ServiceODataModel
    {
        [Key]
        public int ServiceId { get; set; }
        public string Name { get; set; }
        public bool IsDepartment { get; set; }
        public virtual ICollection<TicketODataModel> Tickets { get; set; }

        /// <summary>
        /// make data selector
        /// </summary>
        /// <returns></returns>
        public static System.Func<Service, ServiceODataModel> ODataSelector()
        {
            return sl => new ServiceODataModel
            {
                ServiceId = sl.Id,
                Name = sl.Name,
                IsDepartment = sl.IsDepartment
            };
        }
    }
}
