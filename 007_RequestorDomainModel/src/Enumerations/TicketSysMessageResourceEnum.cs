namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Resources for ticket's system messages
/// </summary>
public enum TicketSysMessageResourceEnum
{
    /// <summary>
    /// Error while action of the ticket occurs
    /// </summary>
    Action2SysMessage_ERROR = -1,

    /// <summary>
    /// Ticket was converted
    /// </summary>
    ConvertedFromTicket = 1,

    /// <summary>
    /// Ticket was closed
    /// </summary>
    TicketClosed,

    /// <summary>
    /// Ticket subject was renamed
    /// </summary>
    TicketSubjectRenamed,

    /// <summary>
    /// Ticket service was changed
    /// </summary>
    TicketServiceChanged,

    /// <summary>
    /// Ticket operator was changed
    /// </summary>
    TicketOperatorChanged,

    /// <summary>
    /// Ticket was closed by automation
    /// </summary>
    TicketClosedByAutomation,

    /// <summary>
    /// Ticket subject was renamed by automation
    /// </summary>
    TicketSubjectRenamedByAutomation,

    /// <summary>
    /// Ticket priority was changed
    /// </summary>
    TicketOldPriorityChanged,

    /// <summary>
    /// Ticket risk category was changed
    /// </summary>
    TicketRiskCategoryChanged,

    /// <summary>
    /// Ticket deadline was changed
    /// </summary>
    TicketDeadlineChanged,

    /// <summary>
    /// Ticket message history was sent to email
    /// </summary>
    TicketMessageHistorySentToEmail,

    /// <summary>
    /// Ticket submitter was changed
    /// </summary>
    TicketSubmitterChanged,

    /// <summary>
    /// Ticket customer was changed
    /// </summary>
    TicketCustomerChanged,

    /// <summary>
    /// Ticket specialist was changed
    /// </summary>
    TicketSpecialistChanged,

    /// <summary>
    /// Ticket was canceled
    /// </summary>
    TicketCanceled,

    /// <summary>
    /// Ticket was merged with another ticket
    /// </summary>
    TicketMergedFrom = 16,

    /// <summary>
    /// Ticket was merged into this ticket and deleted
    /// </summary>
    TicketMergedTo = 17,

    /// <summary>
    /// Ticket priority was changed
    /// </summary>
    TicketPriorityChanged,

    /// <summary>
    /// Ticket SLA escalated
    /// </summary>
    TicketSlaEscalated,

    /// <summary>
    /// Ticket user unavailability message with not assigned solver
    /// </summary>
    TicketUserUnavailabilityRepresentationSolverNotAssigned,

    /// <summary>
    /// Ticket user unavailability message with other solver assigned
    /// </summary>
    TicketUserUnavailabilityRepresentationOtherSolverAssigned,

    /// <summary>
    /// Ticket was archived
    /// </summary>
    TicketArchived,

    /// <summary>
    /// Ticket was archived by user
    /// </summary>
    TicketArchivedByUser,

    /// <summary>
    /// Ticket was unarchived by user
    /// </summary>
    TicketUnarchivedByUser,

    /// <summary>
    /// Ticket creation time was changed
    /// </summary>
    TicketCreationTimeChanged,

    /// <summary>
    /// Ticket resolution time was changed
    /// </summary>
    TicketResolutionTimeChanged,

    /// <summary>
    /// Ticket start solving time was changed
    /// </summary>
    TicketStartSolvingTimeChanged,

    /// <summary>
    /// Ticket was converted by automation
    /// </summary>
    TicketConvertedByAutomation,

    /// <summary>
    /// Ticket service was changed by automation
    /// </summary>
    TicketServiceChangedByAutomation,

    /// <summary>
    /// Ticket operator was changed by automation
    /// </summary>
    TicketOperatorChangedByAutomation,

    // Incident workflow
    IncidentAssigned = 201,
    /// <summary>
    /// Workflow members are set explicitly and grouped by hundreds: 2xx incident, 3xx service
    /// request, 4xx problem, 5xx change. Members are listed by meaning, not by value, so an
    /// ...ByATA or ...ByAutomation variant sits next to its base action with a higher number. A new
    /// incident member must take a number unused in this block, such as 225; 203 and 209 are also
    /// unused here. Changing an existing value changes what every message already using that value
    /// means.
    /// </summary>
    IncidentAssignedByATA = 222,
    IncidentAssignedByAutomation = 224,
    IncidentRefusedAssigning = 202,
    IncidentConfirmedAssigning = 204,
    IncidentTakenFromQueue = 205,
    IncidentAnalyzed = 206,
    IncidentSuspended = 207,
    IncidentCompleted = 208,
    IncidentConfirmedCompletion = 210,
    IncidentPostponed = 220,
    IncidentCanceledPostponement = 221,
    /// <summary>
    /// 223 follows 221 in the list, but 222 is already taken by IncidentAssignedByATA above. Check
    /// the whole block for collisions, not just the neighbouring lines.
    /// </summary>
    IncidentCanceledPostponementByAutomation = 223,
    IncidentFinishedSolution = 211,
    IncidentRefusedSolution = 212,
    IncidentAnalyzedAgain = 213,
    IncidentAcceptedSolution = 214,
    IncidentClosed = 215,
    IncidentFunctionEscalated = 216,
    IncidentFunctionEscalatedTakenFromQueue = 217,
    IncidentReactivated = 218,
    IncidentFinishedFunctionEscalation = 219,

    // Service request workflow
    ServiceRequestAssigned = 301,
    /// <summary>
    /// Same scheme as the incident block. 319, 323 and 324 are variants placed beside their base
    /// action. The next free number after the block is 325; 303 and 309 are also unused.
    /// </summary>
    ServiceRequestAssignedByATA = 319,
    ServiceRequestAssignedByAutomation = 324,
    ServiceRequestRefusedAssigning = 302,
    ServiceRequestConfirmedAssigning = 304,
    ServiceRequestTakenFromQueue = 305,
    ServiceRequestAnalyzed = 306,
    ServiceRequestSuspended = 307,
    ServiceRequestCompleted = 308,
    ServiceRequestConfirmedCompletion = 310,
    ServiceRequestPostponed = 311,
    ServiceRequestCanceledPostponement = 312,
    ServiceRequestCanceledPostponementByAutomation = 323,
    /// <summary>
    /// Numbering continues from 313 after the inserted 323. 313 to 318 run in order, then 320 to
    /// 322 follow ServiceRequestReactivated.
    /// </summary>
    ServiceRequestFinishedSolution = 313,
    ServiceRequestRefusedSolution = 314,
    ServiceRequestAnalyzedAgain = 315,
    ServiceRequestAcceptedSolution = 316,
    ServiceRequestClosed = 317,
    ServiceRequestReactivated = 318,
    ServiceRequestFunctionEscalated = 320,
    ServiceRequestFunctionEscalatedTakenFromQueue = 321,
    ServiceRequestFinishedFunctionEscalation = 322,

    // Problem workflow
    ProblemAssigned = 401,
    /// <summary>
    /// Problems fill 401 to 414 with no gaps. The next new member takes 415.
    /// </summary>
    ProblemAssignedByAutomation = 414,
    ProblemInvestigated = 402,
    ProblemPostponed = 403,
    ProblemCanceledPostponement = 404,
    ProblemCanceledPostponementByAutomation = 413,
    ProblemReasonFound = 405,
    ProblemRefusedReason = 406,
    ProblemInvestigatedAgain = 407,
    ProblemAcceptedReason = 408,
    ProblemCreatedRFC = 409,
    ProblemFinishedChangeManagement = 410,
    ProblemClosed = 411,
    ProblemReactivated = 412,

    // Change workflow
    ChangeAssigned = 501,
    /// <summary>
    /// Changes fill 501 to 517 with no gaps. The next new member takes 518. The test members 515
    /// and 516 are listed last even though they relate to the preparation and implementation steps.
    /// </summary>
    ChangeAssignedByAutomation = 517,
    ChangeTakenFromQueue = 502,
    ChangePreparationStarted = 503,
    ChangePreparationFinished = 504,
    ChangePreparationRejected = 505,
    ChangePreparationStartedAgain = 506,
    ChangePreparationAccepted = 507,
    ChangeImplementationStarted = 508,
    ChangeImplementationFinished = 509,
    ChangeImplementationRejected = 510,
    ChangeImplementationStartedAgain = 511,
    ChangeImplementationAccepted = 512,
    ChangeClosed = 513,
    ChangeReactivated = 514,
    ChangeTestRejected = 515,
    ChangeTestAccepted = 516,
    Incident_solver_selected_by_submitter = 225,
    ServiceRequest_solver_selected_by_submitter = 325,
    Problem_solver_selected_by_submitter = 415,
    Change_solver_selected_by_submitter = 518,
    M_NewSolver = 31,
    RV_NewSolver = 32,
    A_NewSolver = 33,
    P_NewSolver = 34,
    E_NewSolver = 35,
    M_SolverHasAccepted = 36,
    RV_SolverHasAccepted = 37,
    A_SolverHasAccepted = 38,
    E_SolverHasAccepted = 39,
    E_SolverHasAcceptedWithoutPreparation = 40,
    TicketWasMovedFromCategory = 41,
    TicketWasMovedToCategory = 42,
    TicketTypeChanged = 43,
}
