/*
 * Availability flag per user and assignment: the composite key is the varchar user id (up to 184
 * characters, order 0) plus AutomaticTicketAssignmentId (order 1), so each user has at most one
 * Available value per assignment.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class AutomaticTicketAssignmentUserAvailability : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        [ForeignKey(nameof(User))]
        public string UserId { get; set; }
        public virtual User User { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(AutomaticTicketAssignment))]
        public int AutomaticTicketAssignmentId { get; set; }
        public virtual AutomaticTicketAssignment AutomaticTicketAssignment { get; set; }

        public bool Available { get; set; }
    }
}
