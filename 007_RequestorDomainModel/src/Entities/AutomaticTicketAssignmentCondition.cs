/*
 * Condition subtype stored in the AutomaticTicketAssignmentConditions table; it inherits its
 * fields from TicketCondition and belongs to exactly one AutomaticTicketAssignment through a
 * non-nullable integer foreign key.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("AutomaticTicketAssignmentConditions")]
    public class AutomaticTicketAssignmentCondition : TicketCondition
    {
        [ForeignKey(nameof(AutomaticTicketAssignment))]
        public int AutomaticTicketAssignmentId { get; set; }
        public virtual AutomaticTicketAssignment AutomaticTicketAssignment { get; set; }
    }
}
