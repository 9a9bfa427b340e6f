using System.Collections.Generic;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// An operator with the automatic ticket assignment rules that can assign tickets to them.
    /// </summary>
    public class AutomaticTicketAssignmentByOperators
    {
        public string UserId { get; set; }

        public List<AutomaticTicketAssignmentOperatorAvailability> OperatorsAutomaticTicketAssignments { get; set; }
    }

    /// <summary>
    /// A rule of an operator and whether the operator takes part in it.
    /// </summary>
    public class AutomaticTicketAssignmentOperatorAvailability
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Available { get; set; }
    }
}
