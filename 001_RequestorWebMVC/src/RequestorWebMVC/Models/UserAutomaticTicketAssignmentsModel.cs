using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// An operator's availability for automatic ticket assignment: one switch per assignment (new
    /// toolbar style) or one switch for all of them (old style), with the Global* summaries.
    /// </summary>
    public class UserAutomaticTicketAssignmentsModel
    {
        public List<UserAutomaticTicketAssignmentModel> AutomaticTicketAssignments { get; set; }

        public bool GlobalAnyAutomaticTicketAssignment { get; set; }

        public bool GlobalAllowToOperatorsChangeHisAvailability { get; set; }

        public bool GlobalAnyAvailable { get; set; }

        public bool GlobalAnyUnavailable { get; set; }

        /// <summary>
        /// Names of the assignments in their order, separated by line breaks (HTML).
        /// </summary>
        public string GlobalAutomaticTicketAssignmentNames { get; set; }
    }
}
