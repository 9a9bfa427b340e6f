/*
 * One value attached to an AutomationEventAction through a required foreign key; the row offers
 * integer, string, email and special-enum slots, all nullable, so any mix of them may be filled.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class AutomationEventActionValue : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(AutomationEventAction))]
        public int AutomationEventActionId { get; set; }
        public virtual AutomationEventAction AutomationEventAction { get; set; }


        public int? ValueInt { get; set; }

        public string ValueString { get; set; }

        public string ValueEmail { get; set; }

        public TicketActionSpecialValueEnum? ValueSpecial { get; set; }
    }
}
