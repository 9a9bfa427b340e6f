/*
 * Holds one service entry for an import as plain public fields with no logic of its own. The
 * fields cover names and flags, limited-access settings, customers, users and groups referenced by
 * name, managers and deputies, workflow switches, and per-ticket-type permissions. Entries nest
 * through Children, so a set of services forms a tree that the caller builds and walks. Lists
 * start null and bools start false unless the caller sets them.
 */
using System.Collections.Generic;
namespace Requestor.Application.Core.Import
{
    public class ImportService
    {
        /// <summary>
        /// The empty public parameterless constructor lets serializers such as XmlSerializer create
        /// instances before filling the fields.
        /// </summary>
        public ImportService()
        {
        }

        public bool IsDepartment;
        public bool InheritsFromDepartment;
        public string Name;
        public string Description;
        public bool Disabled;
        /// <summary>
        /// Child entries of the same type. The list stays null when nothing sets it, so any
        /// recursive walk must check for null before iterating.
        /// </summary>
        public List<ImportService> Children;

        /// <summary>
        /// One limited-access flag per ticket category, with incidents and service requests split
        /// into first and second support lines. All of them default to false.
        /// </summary>
        public bool NewTicketLimitedAccess;
        public bool Incident1stLineSupportLimitedAccess;
        public bool Incident2ndLineSupportLimitedAccess;
        public bool ServiceRequest1stLineSupportLimitedAccess;
        public bool ServiceRequest2ndLineSupportLimitedAccess;
        public bool ProblemLimitedAccess;
        public bool ChangeLimitedAccess;

        /// <summary>
        /// Customers and end users are identified by name strings, not IDs, so they must match
        /// names already present wherever this entry is applied.
        /// </summary>
        public List<string> CustomerNames;
        public List<string> EndUserNames;

        /// <summary>
        /// Incident, service request, problem and change assignees each come as a pair of lists,
        /// one of group names and one of user names. Incidents also carry a separate pair for the
        /// second support line.
        /// </summary>
        public List<string> InternalGroupNames;
        public List<string> IncidentOperatorGroupNames;
        public List<string> IncidentOperatorUserNames;
        public List<string> Incident2ndSupportLineOperatorGroupNames;
        public List<string> Incident2ndSupportLineOperatorUserNames;
        public List<string> ServiceRequestOperatorGroupNames;
        public List<string> ServiceRequestOperatorUserNames;
        public List<string> ProblemOperatorGroupNames;
        public List<string> ProblemOperatorUserNames;
        public List<string> ChangeOperatorGroupNames;
        public List<string> ChangeOperatorUserNames;

        /// <summary>
        /// Each ticket type has a single manager user name, which is null when absent. The deputies
        /// below are lists and may hold several names.
        /// </summary>
        public string IncidentManagerUserName;
        public string ServiceRequestManagerUserName;
        public string ProblemManagerUserName;
        public string ChangeManagerUserName;

        public List<string> IncidentDeputyManagerUserNames;
        public List<string> ServiceRequestDeputyManagerUserNames;
        public List<string> ProblemDeputyManagerUserNames;
        public List<string> ChangeDeputyManagerUserNames;

        /// <summary>
        /// Workflow switches for incidents and service requests share the same nine-switch layout.
        /// Changes have only three, and problems have none.
        /// </summary>
        public bool WfDisableIncidentAssignedState;
        public bool WfDisableIncidentConfirmedState;
        public bool WfDisableIncidentCompletedState;
        public bool WfDisableIncidentTakeFromQueueAction;
        public bool WfDisableIncidentFinishSolutionAction;
        public bool WfDisableIncidentPostponeAction;
        public bool WfDoIncidentCompleteActionBySubmittersMessage;
        public bool WfDoIncidentCancelPostponementActionBySubmittersMessage;
        public bool WfDisableIncidentAcceptedState;

        public bool WfDisableServiceRequestAssignedState;
        public bool WfDisableServiceRequestConfirmedState;
        public bool WfDisableServiceRequestCompletedState;
        public bool WfDisableServiceRequestTakeFromQueueAction;
        public bool WfDisableServiceRequestFinishSolutionAction;
        public bool WfDisableServiceRequestPostponeAction;
        public bool WfDoServiceRequestCompleteActionBySubmittersMessage;
        public bool WfDoServiceRequestCancelPostponementActionBySubmittersMessage;
        public bool WfDisableServiceRequestAcceptedState;

        public bool WfDisableChangeTakeFromQueueAction;
        public bool WfDisableChangeAssignedState;
        public bool WfDisableChangeStartPreparationAction;

        /// <summary>
        /// This permission block and the three below each hold one flag per ticket type: incidents,
        /// service requests, problems and changes.
        /// </summary>
        public bool AllowSelectSolverBySubmitterForIncidents;
        public bool AllowSelectSolverBySubmitterForServiceRequests;
        public bool AllowSelectSolverBySubmitterForProblems;
        public bool AllowSelectSolverBySubmitterForChanges;

        public bool AllowAccessToOtherOperatorsIncidents;
        public bool AllowAccessToOtherOperatorsServiceRequests;
        public bool AllowAccessToOtherOperatorsProblems;
        public bool AllowAccessToOtherOperatorsChanges;

        public bool AllowDeadlineForIncidents;
        public bool AllowDeadlineForServiceRequests;
        public bool AllowDeadlineForProblems;
        public bool AllowDeadlineForChanges;

        /// <summary>
        /// These flags are separate from the AllowDeadline group, so permission to change a
        /// deadline is stored independently of permission to have one.
        /// </summary>
        public bool AllowChangeDeadlineForIncidents;
        public bool AllowChangeDeadlineForServiceRequests;
        public bool AllowChangeDeadlineForProblems;
        public bool AllowChangeDeadlineForChanges;
    }
}
