/*
 * Flattens a domain Priority into an OData entity that refers to its priority type by name. The
 * selector fills only scalar fields, leaving PriorityType and both collections null.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class PriorityODataModel
    {
        [Key]
        public int PriorityId { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
        public bool OperatorsOnly { get; set; }

        [ForeignKey("PriorityType")]
        public string PriorityTypeName { get; set; }
        public PriorityTypeODataModel PriorityType { get; set; }
        public virtual ICollection<PriorityValueODataModel> PriorityValues { get; set; }
        public virtual ICollection<TicketPriorityODataModel> TicketPriorities { get; set; }

        public static System.Func<Priority, PriorityODataModel> ODataSelector()
        {
            // The PriorityType enum becomes its name, which matches the string key
            // PriorityTypeODataModel builds the same way.
            return sl => new PriorityODataModel
            {
                PriorityId = sl.Id,
                Name = sl.Name,
                Index = sl.Index,
                OperatorsOnly = sl.OperatorsOnly,
                PriorityTypeName = sl.PriorityType.ToString()

            };
        }

    }
}
