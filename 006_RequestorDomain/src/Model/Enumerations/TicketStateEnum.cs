/*
 * Defines ticket states and, in TicketStateEnumExtensions, one list per ticket family. Values are
 * grouped by hundreds: 1xx end-user tickets, 2xx incidents, 3xx service requests, 4xx problems,
 * 5xx changes, so value / 100 gives the matching TicketTypeEnum number, e.g. 404 / 100 = 4 =
 * Problem. Each list holds every state of its family, so membership in a list and the hundreds
 * digit always agree.
 */
using System.Collections.Generic;

namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// No member is 0, so default(TicketStateEnum) matches no state and appears in none of the
    /// lists.
    /// </summary>
    public enum TicketStateEnum
    {        
        TicketInQueue = 101,
        TicketClosed = 102,   

        IncidentInQueue = 201,
        IncidentAssigned = 202,
        IncidentRefusedAssigning = 203,
        IncidentConfirmed = 204,
        IncidentAnalyzed = 205,
        IncidentSuspended = 206,
        IncidentCompleted = 207,
        /// <summary>
        /// IncidentPostponed is 212 though declared before IncidentSolved (208), so numeric
        /// comparison places it after IncidentClosed (211); sorting by value and by declaration
        /// order give different results.
        /// </summary>
        IncidentPostponed = 212,
        IncidentSolved = 208,
        IncidentRejected = 209,
        IncidentAccepted = 210,
        IncidentClosed = 211,

        ServiceRequestInQueue = 301,
        ServiceRequestAssigned = 302,
        ServiceRequestRefusedAssigning = 303,
        ServiceRequestConfirmed = 304,
        ServiceRequestAnalyzed = 305,
        ServiceRequestSuspended = 306,
        ServiceRequestCompleted = 307,
        ServiceRequestPostponed = 308,
        ServiceRequestSolved = 309,
        ServiceRequestRejected = 310,
        ServiceRequestAccepted = 311,
        ServiceRequestClosed = 312,

		ProblemRegistered = 401,
		ProblemAssigned = 402,
		ProblemInvestigated = 403,
		ProblemPostponed = 404,
		ProblemResolved = 405,
		ProblemRejected = 406,
		ProblemAccepted = 407,
		ProblemChangePending = 408,
		ProblemClosed = 409,

		ChangeRegistered = 501,
		ChangeAssigned = 502,
		ChangePreparation = 503,
		ChangePreparationDone = 504,
		ChangePreparationRejected = 505,
		ChangePreparationAccepted = 506,
		ChangeImplementation = 507,
		ChangeImplementationDone = 508,
		/// <summary>
		/// ChangeTesting (512) and ChangeTestFailed (513) lie above ChangeClosed (511) numerically
		/// despite being declared before ChangeImplementationRejected (509).
		/// </summary>
		ChangeTesting = 512,
		ChangeTestFailed = 513,
		ChangeImplementationRejected = 509,
		ChangeImplementationAccepted = 510,
		ChangeClosed = 511,
	}

	/// <summary>
	/// The lists are public static fields, not readonly, holding mutable List instances; any change
	/// made through one is seen by every caller in the process.
	/// </summary>
	public static class TicketStateEnumExtensions
	{
		/// <summary>
		/// Two members, 101 and 102; the only states whose hundreds digit is 1.
		/// </summary>
		public static List<TicketStateEnum> EndUserTicketStates = new List<TicketStateEnum> {
			TicketStateEnum.TicketInQueue,
			TicketStateEnum.TicketClosed,
		};

		/// <summary>
		/// Ordered as declared in the enum, not by value, so IncidentPostponed (212) comes before
		/// IncidentSolved (208).
		/// </summary>
		public static List<TicketStateEnum> IncidentStates = new List<TicketStateEnum> { 
			TicketStateEnum.IncidentInQueue,
			TicketStateEnum.IncidentAssigned,
			TicketStateEnum.IncidentRefusedAssigning,
			TicketStateEnum.IncidentConfirmed,
			TicketStateEnum.IncidentAnalyzed,
			TicketStateEnum.IncidentSuspended,
			TicketStateEnum.IncidentCompleted,
			TicketStateEnum.IncidentPostponed,
			TicketStateEnum.IncidentSolved,
			TicketStateEnum.IncidentRejected,
			TicketStateEnum.IncidentAccepted,
			TicketStateEnum.IncidentClosed
		};

		public static List<TicketStateEnum> ServiceRequestStates = new List<TicketStateEnum> {
			TicketStateEnum.ServiceRequestInQueue,
			TicketStateEnum.ServiceRequestAssigned,
			TicketStateEnum.ServiceRequestRefusedAssigning,
			TicketStateEnum.ServiceRequestConfirmed,
			TicketStateEnum.ServiceRequestAnalyzed,
			TicketStateEnum.ServiceRequestSuspended,
			TicketStateEnum.ServiceRequestCompleted,
			TicketStateEnum.ServiceRequestPostponed,
			TicketStateEnum.ServiceRequestSolved,
			TicketStateEnum.ServiceRequestRejected,
			TicketStateEnum.ServiceRequestAccepted,
			TicketStateEnum.ServiceRequestClosed
		};

		public static List<TicketStateEnum> ProblemStates = new List<TicketStateEnum> {
			TicketStateEnum.ProblemRegistered,
			TicketStateEnum.ProblemAssigned,
			TicketStateEnum.ProblemInvestigated,
			TicketStateEnum.ProblemPostponed,
			TicketStateEnum.ProblemResolved,
			TicketStateEnum.ProblemRejected,
			TicketStateEnum.ProblemAccepted,
			TicketStateEnum.ProblemChangePending,
			TicketStateEnum.ProblemClosed
		};

		/// <summary>
		/// Holds every Change state, including ChangeTesting and ChangeTestFailed, so a membership
		/// check on it returns true for those two states.
		/// </summary>
		public static List<TicketStateEnum> ChangeStates = new List<TicketStateEnum> {
			TicketStateEnum.ChangeRegistered,
			TicketStateEnum.ChangeAssigned,
			TicketStateEnum.ChangePreparation,
			TicketStateEnum.ChangePreparationDone,
			TicketStateEnum.ChangePreparationRejected,
			TicketStateEnum.ChangePreparationAccepted,
			TicketStateEnum.ChangeImplementation,
			TicketStateEnum.ChangeImplementationDone,
			TicketStateEnum.ChangeTesting,
			TicketStateEnum.ChangeTestFailed,
			TicketStateEnum.ChangeImplementationRejected,
			TicketStateEnum.ChangeImplementationAccepted,
			TicketStateEnum.ChangeClosed
		};
	}
}
