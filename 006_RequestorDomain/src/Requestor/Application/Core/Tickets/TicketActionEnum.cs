/*
 * Numbers the actions applied to tickets, using the same hundreds grouping as TicketStateEnum.
 * Incident actions fill 201–230, service request actions 301–330, problem actions 401–415 and
 * change actions 501–521, each without gaps. Declaration order differs from numeric order, so a
 * new value must avoid every number already taken; C# accepts duplicate enum values and would
 * silently make two names equal.
 */
namespace Requestor.Application.Core.Tickets
{
    /// <summary>
    /// No member is 0, so default(TicketActionEnum) names no action.
    /// </summary>
    public enum TicketActionEnum
    {
        /// <summary>
        /// The 1xx range holds 101–103 here and 122–168 from AddSolutionRequester onward, with
        /// 104–121 unused; a 1xx value alone therefore does not tell these two groups apart.
        /// </summary>
        TicketClose = 101,
        TicketConvertToIncident = 102,
        TicketConvertToServiceRequest = 103,
        
        IncidentTakeFromQueue = 201,
        IncidentAssign = 202,
        /// <summary>
        /// IncidentAssignByATA is 228 and IncidentAssignByAutomation 230, above the other assign
        /// actions, so numeric ranges do not group related actions.
        /// </summary>
        IncidentAssignByATA = 228,
		IncidentAssignByAutomation = 230,
		IncidentRefuseAssigning = 203,
        IncidentAssignOther = 204,
        IncidentConfirmAssigning = 205,
        IncidentAnalyze = 206,
        /// <summary>
        /// Action and state numbers do not pair by name: IncidentSuspend is 207, while
        /// IncidentSuspended is 206 and 207 is IncidentCompleted in TicketStateEnum.
        /// </summary>
        IncidentSuspend = 207,
        IncidentComplete = 208,
        IncidentSuspendAgain = 209,
        IncidentConfirmCompletion = 210,
		IncidentPostpone = 226,
		IncidentCancelPostponement = 227,
		IncidentCancelPostponementByAutomation = 229,
		IncidentFinishSolution = 211,
        IncidentFinishSolutionCancel = 221,
        IncidentFinishSolutionAndClose = 212,
        IncidentFinishSolutionFromSuspended = 222,
        IncidentFinishSolutionAndCloseFromSuspended = 223,
        IncidentRefuseSolution = 213,
        IncidentAnalyzeAgain = 214,
        IncidentAcceptSolution = 215,
        IncidentClose = 216,
        IncidentCloseFromConfirmed = 224,
        IncidentReactivateToSolution = 217,
        IncidentReactivateToBeginning = 218,
		IncidentFunctionEscalate = 219,
		IncidentFunctionEscalatedTakeFromQueue = 220,
		IncidentFinishFunctionEscalation = 225,

		ServiceRequestTakeFromQueue = 301,
        ServiceRequestAssign = 302,
		ServiceRequestAssignByATA = 325,
		ServiceRequestAssignByAutomation = 330,
		ServiceRequestRefuseAssigning = 303,
        ServiceRequestAssignOther = 304,
        ServiceRequestConfirmAssigning = 305,
        ServiceRequestAnalyze = 306,
        ServiceRequestSuspend = 307,
        ServiceRequestComplete = 308,
        ServiceRequestSuspendAgain = 309,
        ServiceRequestConfirmCompletion = 310,
		/// <summary>
		/// Like-named actions differ between families: ServiceRequestPostpone is 311 but
		/// IncidentPostpone is 226, so adding or subtracting 100 does not map one family onto the
		/// other.
		/// </summary>
		ServiceRequestPostpone = 311,
		ServiceRequestCancelPostponement = 312,
		ServiceRequestCancelPostponementByAutomation = 329,
		ServiceRequestFinishSolution = 313,
        ServiceRequestFinishSolutionCancel = 321,
        ServiceRequestFinishSolutionAndClose = 314,
        ServiceRequestFinishSolutionFromSuspended = 322,
        ServiceRequestFinishSolutionAndCloseFromSuspended = 323,
        ServiceRequestRefuseSolution = 315,
        ServiceRequestAnalyzeAgain = 316,
        ServiceRequestAcceptSolution = 317,
        ServiceRequestClose = 318,
        ServiceRequestCloseFromConfirmed = 324,
        ServiceRequestReactivateToSolution = 319,
		ServiceRequestReactivateToBeginning = 320,
		ServiceRequestFunctionEscalate = 326,
		ServiceRequestFunctionEscalatedTakeFromQueue = 327,
		ServiceRequestFinishFunctionEscalation = 328,

		/// <summary>
		/// Problem actions start at ProblemAssign (401); this family has no take-from-queue member,
		/// unlike the incident, service request and change families.
		/// </summary>
		ProblemAssign = 401,
		ProblemAssignByAutomation = 415,
		ProblemInvestigate = 402,
		ProblemPostpone = 403,
		ProblemCancelPostponement = 404,
		ProblemCancelPostponementByAutomation = 414,
		ProblemReasonFound = 405,
		ProblemRefuseReason = 406,
		ProblemInvestigateAgain = 407,
		ProblemAcceptReason = 408,
		ProblemCreateRFC = 409,
		ProblemFinishChangeManagement = 410,
		ProblemClose = 411,
		ProblemReactivateToSolution = 412,
		ProblemReactivateToBeginning = 413,

		ChangeAssign = 501,
		ChangeAssignByAutomation = 521,
		ChangeTakeFromQueue = 502,
		ChangeStartPreparation = 503,
		ChangeFinishPreparation = 504,
		ChangeRejectPreparation = 505,
		ChangeStartPreparationAgain = 506,
		ChangeAcceptPreparation = 507,
		ChangeStartImplementation = 508,
		ChangeStartImplementationNoPreparation = 509,
		ChangeFinishImplementation = 510,
		/// <summary>
		/// ChangeRejectTest, ChangeStartImplementationAgainAfterTestFailed and ChangeAcceptTest
		/// take 518–520, after ChangeReactivateToBeginning (517), though declared among the
		/// implementation actions.
		/// </summary>
		ChangeRejectTest = 518,
		ChangeStartImplementationAgainAfterTestFailed = 519,
		ChangeAcceptTest = 520,
		ChangeRejectImplementation = 511,
		ChangeStartImplementationAgain = 512,
		ChangeAcceptImplementation = 513,
		ChangeClose = 514,
		ChangeCloseNoApproval = 515,
		ChangeReactivateToSolution = 516,
		ChangeReactivateToBeginning = 517,
		/// <summary>
		/// From here through 168 the values run in declaration order, one apart, and sit in the 1xx
		/// range beside TicketClose rather than in any family range.
		/// </summary>
		AddSolutionRequester = 122,
		AssignAndConvertToIncident = 123,
		AssignAndConvertToRequest = 124,
		AssignITIncident = 125,
		CallbackManager1StLine = 126,
		CallbackRequester = 127,
		Cancel = 128,
		CancelInternal = 129,
		CancelInternal3rdLine = 130,
		CancelInternal4thLine = 131,
		CancelInternalManager = 132,
		CancelZendesk2ndLine = 133,
		CloseCreator = 134,
		CloseManager1StLine = 135,
		CloseManager1StLineInternal = 136,
		CloseSolver1stLine = 137,
		CloseSolver1stLineInternal = 138,
		CloseSupplierReturningClose = 139,
		CloseSupplierReturningCloseInternal = 140,
		CloseZendesk = 141,
		Continuation2ndLine = 142,
		Continuation2ndLineInternal = 143,
		Escalate2ndLine = 144,
		Escalate2ndLineInternal = 145,
		Process1stLineManager1StLine = 146,
		ProcessManager2ndLine = 147,
		ProcessRequester2ndLine = 148,
		ProcessSolver1stLine = 149,
		ProcessSolver1stLineInternal = 150,
		ReOpen = 151,
		ReOpenInternal = 152,
		ReOpenInternal2ndLine = 153,
		ReOpenZendesk2ndLine = 154,
		ResolutionManager1StLine = 155,
		ResolutionManager2ndLine = 156,
		ResolutionRequester = 157,
		ResolutionRequester2ndLine = 158,
		ResolutionSolver1stLine = 159,
		ResolutionSolver2ndLine = 160,
		Resume = 161,
		ResumeInternal = 162,
		SupplierShipping = 163,
		SupplierShippingOver = 164,
		TakeOverManager = 165,
		TakeOverSolver = 166,
		TakeOverZendeskManager = 167,
		TakeOverZendeskSolver = 168,

	}
}
