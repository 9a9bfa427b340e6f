using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A rule that assigns new tickets matching its conditions to an operator, chosen by the
    /// assignment method among the operators of its solvers scope. Rules are tried by Index.
    /// </summary>
    public class AutomaticTicketAssignment : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public int Index { get; set; }

        public bool Enable { get; set; }

        public AutomaticTicketAssignmentMethodEnum AssignmentMethod { get; set; }

        public AutomaticTicketAssignmentSolversScopeEnum SolversScope { get; set; }

        /// <summary>
        /// Highest number of tickets an operator may hold to get another one; null means no limit.
        /// </summary>
        public int? MaximumTickets { get; set; }

        public bool AssignToOnlineOperatorsOnly { get; set; }

        /// <summary>
        /// When set, operators switch themselves on and off for the rule
        /// (AutomaticTicketAssignmentUserAvailabilities); otherwise all of them take part.
        /// </summary>
        public bool AllowOperatorsToChangeTheirAvailability { get; set; }

        public virtual ICollection<AutomaticTicketAssignmentCondition> Conditions { get; set; }

        public virtual ICollection<Service> Services { get; set; }

        public virtual ICollection<Skill> Skills { get; set; }

        /// <summary>
        /// Operator groups of the scope OperatorsFromGroups.
        /// </summary>
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        /// <summary>
        /// Operators of the scope SelectedOperators.
        /// </summary>
        public virtual ICollection<User> Users { get; set; }

        public virtual ICollection<AutomaticTicketAssignmentUserAvailability> AutomaticTicketAssignmentUserAvailabilities { get; set; }
    }
}
