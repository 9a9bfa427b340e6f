using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.IoC;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Services;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;

namespace Requestor.Application.Core.Tickets
{
    public static class Workflow
    {
        /// <summary>
        /// This table is the complete set of transitions. Each row maps a state and an action to
        /// the state the ticket moves to. The escalation rows for InProgress and the Release rows
        /// for later states keep the state unchanged and only alter escalation data in DoAction.
        /// Each state must have at most one row per action, because DoAction selects the row with
        /// Single().
        /// </summary>
        private static readonly List<PartialStep> PartialSteps = new List<PartialStep>
        {
            #region Create

            new PartialStep { CurrentState = TicketStateEnum.Nowhere, Action = TicketActionEnum.CreateNonregisteredIncident, TargetState = TicketStateEnum.IncidentNew, ExtraParameterIsNeeded = true},
            new PartialStep { CurrentState = TicketStateEnum.Nowhere, Action = TicketActionEnum.CreateNonregisteredServiceRequest, TargetState = TicketStateEnum.ServiceRequestNew, ExtraParameterIsNeeded = true},
            new PartialStep { CurrentState = TicketStateEnum.Nowhere, Action = TicketActionEnum.CreateClosed, TargetState = TicketStateEnum.ClosedOnCreation, ConfirmationRecomended = true },

            #endregion
            #region Incident

            new PartialStep { CurrentState = TicketStateEnum.IncidentNew, Action = TicketActionEnum.TakeFromQueueIncident, TargetState = TicketStateEnum.IncidentConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentNew, Action = TicketActionEnum.AssignIncident, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentNew, Action = TicketActionEnum.AssignIncidentAutomatically, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentNew, Action = TicketActionEnum.AssignIncidentByAutomationEvent, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentAssigned, Action = TicketActionEnum.AcceptIncidentAssignment, TargetState = TicketStateEnum.IncidentConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAssigned, Action = TicketActionEnum.RejectIncidentAssignment, TargetState = TicketStateEnum.IncidentAssignmentRejected, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAssignmentRejected, Action = TicketActionEnum.ReassignIncident, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentConfirmed, Action = TicketActionEnum.StartSolvingIncident, TargetState = TicketStateEnum.IncidentInProgress },
            new PartialStep { CurrentState = TicketStateEnum.IncidentConfirmed, Action = TicketActionEnum.CloseConfirmedIncident, TargetState = TicketStateEnum.IncidentClosed, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentInProgress, Action = TicketActionEnum.ReturnIncidentForMoreInformation, TargetState = TicketStateEnum.IncidentWaitingForInformation },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInProgress, Action = TicketActionEnum.SolveIncident, TargetState = TicketStateEnum.IncidentSolved },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInProgress, Action = TicketActionEnum.SolveAndCloseIncident, TargetState = TicketStateEnum.IncidentClosed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInProgress, Action = TicketActionEnum.PostponeIncident, TargetState = TicketStateEnum.IncidentPostponed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentPostponed, Action = TicketActionEnum.ResumePostponedIncident, TargetState = TicketStateEnum.IncidentInProgress },
            new PartialStep { CurrentState = TicketStateEnum.IncidentPostponed, Action = TicketActionEnum.ResumePostponedIncidentAutomatically, TargetState = TicketStateEnum.IncidentInProgress },

            new PartialStep { CurrentState = TicketStateEnum.IncidentWaitingForInformation, Action = TicketActionEnum.SupplyIncidentInformation, TargetState = TicketStateEnum.IncidentInformationSupplied },
            new PartialStep { CurrentState = TicketStateEnum.IncidentWaitingForInformation, Action = TicketActionEnum.SolveIncidentWaitingForInformation, TargetState = TicketStateEnum.IncidentSolved },
            new PartialStep { CurrentState = TicketStateEnum.IncidentWaitingForInformation, Action = TicketActionEnum.SolveAndCloseIncidentWaitingForInformation, TargetState = TicketStateEnum.IncidentClosed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentInformationSupplied, Action = TicketActionEnum.ResumeIncident, TargetState = TicketStateEnum.IncidentInProgress },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInformationSupplied, Action = TicketActionEnum.ReturnIncidentForMoreInformationAgain, TargetState = TicketStateEnum.IncidentWaitingForInformation, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.AcceptIncidentSolution, TargetState = TicketStateEnum.IncidentSolutionAccepted },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.RejectIncidentSolution, TargetState = TicketStateEnum.IncidentSolutionRejected, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.ReturnSolvedIncidentToWork, TargetState = TicketStateEnum.IncidentInProgress },

            new PartialStep { CurrentState = TicketStateEnum.IncidentSolutionRejected, Action = TicketActionEnum.ResumeRejectedIncident, TargetState = TicketStateEnum.IncidentInProgress },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolutionAccepted, Action = TicketActionEnum.CloseIncident, TargetState = TicketStateEnum.IncidentClosed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentClosed, Action = TicketActionEnum.ReactivateIncident, TargetState = TicketStateEnum.IncidentInProgress, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentClosed, Action = TicketActionEnum.ReactivateIncidentToQueue, TargetState = TicketStateEnum.IncidentNew, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentInProgress, Action = TicketActionEnum.EscalateIncident, TargetState = TicketStateEnum.IncidentInProgress, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInProgress, Action = TicketActionEnum.TakeEscalatedIncident, TargetState = TicketStateEnum.IncidentInProgress },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInProgress, Action = TicketActionEnum.ReleaseEscalatedIncident, TargetState = TicketStateEnum.IncidentInProgress },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.ReleaseEscalatedIncident, TargetState = TicketStateEnum.IncidentSolved },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolutionAccepted, Action = TicketActionEnum.ReleaseEscalatedIncident, TargetState = TicketStateEnum.IncidentSolutionAccepted },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolutionRejected, Action = TicketActionEnum.ReleaseEscalatedIncident, TargetState = TicketStateEnum.IncidentSolutionRejected },

            #endregion
            #region Service request

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestNew, Action = TicketActionEnum.TakeFromQueueServiceRequest, TargetState = TicketStateEnum.ServiceRequestConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestNew, Action = TicketActionEnum.AssignServiceRequest, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestNew, Action = TicketActionEnum.AssignServiceRequestAutomatically, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestNew, Action = TicketActionEnum.AssignServiceRequestByAutomationEvent, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAssigned, Action = TicketActionEnum.AcceptServiceRequestAssignment, TargetState = TicketStateEnum.ServiceRequestConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAssigned, Action = TicketActionEnum.RejectServiceRequestAssignment, TargetState = TicketStateEnum.ServiceRequestAssignmentRejected, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAssignmentRejected, Action = TicketActionEnum.ReassignServiceRequest, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestConfirmed, Action = TicketActionEnum.StartSolvingServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestConfirmed, Action = TicketActionEnum.CloseConfirmedServiceRequest, TargetState = TicketStateEnum.ServiceRequestClosed, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInProgress, Action = TicketActionEnum.ReturnServiceRequestForMoreInformation, TargetState = TicketStateEnum.ServiceRequestWaitingForInformation },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInProgress, Action = TicketActionEnum.SolveServiceRequest, TargetState = TicketStateEnum.ServiceRequestSolved },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInProgress, Action = TicketActionEnum.SolveAndCloseServiceRequest, TargetState = TicketStateEnum.ServiceRequestClosed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInProgress, Action = TicketActionEnum.PostponeServiceRequest, TargetState = TicketStateEnum.ServiceRequestPostponed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestPostponed, Action = TicketActionEnum.ResumePostponedServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestPostponed, Action = TicketActionEnum.ResumePostponedServiceRequestAutomatically, TargetState = TicketStateEnum.ServiceRequestInProgress },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestWaitingForInformation, Action = TicketActionEnum.SupplyServiceRequestInformation, TargetState = TicketStateEnum.ServiceRequestInformationSupplied },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestWaitingForInformation, Action = TicketActionEnum.SolveServiceRequestWaitingForInformation, TargetState = TicketStateEnum.ServiceRequestSolved },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestWaitingForInformation, Action = TicketActionEnum.SolveAndCloseServiceRequestWaitingForInformation, TargetState = TicketStateEnum.ServiceRequestClosed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInformationSupplied, Action = TicketActionEnum.ResumeServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInformationSupplied, Action = TicketActionEnum.ReturnServiceRequestForMoreInformationAgain, TargetState = TicketStateEnum.ServiceRequestWaitingForInformation, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.AcceptServiceRequestSolution, TargetState = TicketStateEnum.ServiceRequestSolutionAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.RejectServiceRequestSolution, TargetState = TicketStateEnum.ServiceRequestSolutionRejected, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.ReturnSolvedServiceRequestToWork, TargetState = TicketStateEnum.ServiceRequestInProgress },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolutionRejected, Action = TicketActionEnum.ResumeRejectedServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolutionAccepted, Action = TicketActionEnum.CloseServiceRequest, TargetState = TicketStateEnum.ServiceRequestClosed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestClosed, Action = TicketActionEnum.ReactivateServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestClosed, Action = TicketActionEnum.ReactivateServiceRequestToQueue, TargetState = TicketStateEnum.ServiceRequestNew, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInProgress, Action = TicketActionEnum.EscalateServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInProgress, Action = TicketActionEnum.TakeEscalatedServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInProgress, Action = TicketActionEnum.ReleaseEscalatedServiceRequest, TargetState = TicketStateEnum.ServiceRequestInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.ReleaseEscalatedServiceRequest, TargetState = TicketStateEnum.ServiceRequestSolved },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolutionAccepted, Action = TicketActionEnum.ReleaseEscalatedServiceRequest, TargetState = TicketStateEnum.ServiceRequestSolutionAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolutionRejected, Action = TicketActionEnum.ReleaseEscalatedServiceRequest, TargetState = TicketStateEnum.ServiceRequestSolutionRejected },

            #endregion
            #region Problem

            new PartialStep { CurrentState = TicketStateEnum.ProblemNew, Action = TicketActionEnum.AssignProblem, TargetState = TicketStateEnum.ProblemAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemNew, Action = TicketActionEnum.AssignProblemByAutomationEvent, TargetState = TicketStateEnum.ProblemAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemAssigned, Action = TicketActionEnum.StartSolvingProblem, TargetState = TicketStateEnum.ProblemInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ProblemPostponed, Action = TicketActionEnum.ResumePostponedProblem, TargetState = TicketStateEnum.ProblemInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ProblemPostponed, Action = TicketActionEnum.ResumePostponedProblemAutomatically, TargetState = TicketStateEnum.ProblemInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ProblemInProgress, Action = TicketActionEnum.SolveProblem, TargetState = TicketStateEnum.ProblemSolved },
            new PartialStep { CurrentState = TicketStateEnum.ProblemInProgress, Action = TicketActionEnum.PostponeProblem, TargetState = TicketStateEnum.ProblemPostponed },
            new PartialStep { CurrentState = TicketStateEnum.ProblemSolutionRejected, Action = TicketActionEnum.ResumeRejectedProblem, TargetState = TicketStateEnum.ProblemInProgress },
            new PartialStep { CurrentState = TicketStateEnum.ProblemSolved, Action = TicketActionEnum.AcceptProblemSolution, TargetState = TicketStateEnum.ProblemSolutionAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ProblemSolved, Action = TicketActionEnum.RejectProblemSolution, TargetState = TicketStateEnum.ProblemSolutionRejected },
            new PartialStep { CurrentState = TicketStateEnum.ProblemSolutionAccepted, Action = TicketActionEnum.MarkProblemAsKnownError, TargetState = TicketStateEnum.ProblemKnownError, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemKnownError, Action = TicketActionEnum.CloseKnownErrorProblem, TargetState = TicketStateEnum.ProblemClosed, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemSolutionAccepted, Action = TicketActionEnum.CloseProblem, TargetState = TicketStateEnum.ProblemClosed },
            new PartialStep { CurrentState = TicketStateEnum.ProblemClosed, Action = TicketActionEnum.ReactivateProblem, TargetState = TicketStateEnum.ProblemInProgress, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemClosed, Action = TicketActionEnum.ReactivateProblemToQueue, TargetState = TicketStateEnum.ProblemNew, ConfirmationRecomended = true },

            #endregion
            #region Change

            new PartialStep { CurrentState = TicketStateEnum.ChangeNew, Action = TicketActionEnum.AssignChange, TargetState = TicketStateEnum.ChangeAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ChangeNew, Action = TicketActionEnum.AssignChangeByAutomationEvent, TargetState = TicketStateEnum.ChangeAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ChangeNew, Action = TicketActionEnum.TakeFromQueueChange, TargetState = TicketStateEnum.ChangeAssigned },
            new PartialStep { CurrentState = TicketStateEnum.ChangeAssigned, Action = TicketActionEnum.StartChangePreparation, TargetState = TicketStateEnum.ChangePreparation },
            new PartialStep { CurrentState = TicketStateEnum.ChangePreparation, Action = TicketActionEnum.SubmitChangeForApproval, TargetState = TicketStateEnum.ChangeWaitingForApproval },
            new PartialStep { CurrentState = TicketStateEnum.ChangeWaitingForApproval, Action = TicketActionEnum.RejectChange, TargetState = TicketStateEnum.ChangeRejected },
            new PartialStep { CurrentState = TicketStateEnum.ChangeWaitingForApproval, Action = TicketActionEnum.ApproveChange, TargetState = TicketStateEnum.ChangeApproved },
            new PartialStep { CurrentState = TicketStateEnum.ChangeRejected, Action = TicketActionEnum.ReturnRejectedChangeToPreparation, TargetState = TicketStateEnum.ChangePreparation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeApproved, Action = TicketActionEnum.StartChangeImplementation, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementation, Action = TicketActionEnum.SubmitChangeForTesting, TargetState = TicketStateEnum.ChangeTesting },
            new PartialStep { CurrentState = TicketStateEnum.ChangeTesting, Action = TicketActionEnum.FailChangeTest, TargetState = TicketStateEnum.ChangeTestFailed },
            new PartialStep { CurrentState = TicketStateEnum.ChangeTesting, Action = TicketActionEnum.PassChangeTest, TargetState = TicketStateEnum.ChangeSolved },
            new PartialStep { CurrentState = TicketStateEnum.ChangeTestFailed, Action = TicketActionEnum.ResumeFailedChangeTest, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeSolved, Action = TicketActionEnum.RejectChangeSolution, TargetState = TicketStateEnum.ChangeSolutionRejected },
            new PartialStep { CurrentState = TicketStateEnum.ChangeSolved, Action = TicketActionEnum.AcceptChangeSolution, TargetState = TicketStateEnum.ChangeSolutionAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ChangeSolutionRejected, Action = TicketActionEnum.ResumeRejectedChange, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeSolutionAccepted, Action = TicketActionEnum.CloseChange, TargetState = TicketStateEnum.ChangeClosed },
            new PartialStep { CurrentState = TicketStateEnum.ChangeAssigned, Action = TicketActionEnum.StartChangeImplementationDirectly, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementation, Action = TicketActionEnum.CloseStandardChange, TargetState = TicketStateEnum.ChangeClosed },
            new PartialStep { CurrentState = TicketStateEnum.ChangeClosed, Action = TicketActionEnum.ReactivateChange, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeClosed, Action = TicketActionEnum.ReactivateChangeToQueue, TargetState = TicketStateEnum.ChangeNew },

            #endregion
        };

        /// <summary>
        /// Every action should have an entry here. Missing actions are logged as Undefined, and
        /// Empty entries log nothing. Several actions share a message, for example ReassignIncident
        /// with AssignIncident.
        /// </summary>
        private static readonly Dictionary<TicketActionEnum, TicketSysMessageResourceEnum> Action2SysMessage = new Dictionary<TicketActionEnum, TicketSysMessageResourceEnum>
        {
            { TicketActionEnum.CreateClosed, TicketSysMessageResourceEnum.TicketCreatedAndClosed },
            { TicketActionEnum.CreateNonregisteredIncident, TicketSysMessageResourceEnum.Empty },
            { TicketActionEnum.CreateNonregisteredServiceRequest, TicketSysMessageResourceEnum.Empty },

            #region Incident

            { TicketActionEnum.AssignIncident, TicketSysMessageResourceEnum.IncidentAssigned },
            { TicketActionEnum.AssignIncidentAutomatically, TicketSysMessageResourceEnum.IncidentAssignedAutomatically },
            { TicketActionEnum.AssignIncidentByAutomationEvent, TicketSysMessageResourceEnum.IncidentAssignedByAutomationEvent },
            { TicketActionEnum.RejectIncidentAssignment, TicketSysMessageResourceEnum.IncidentAssignmentRejected },
            { TicketActionEnum.ReassignIncident, TicketSysMessageResourceEnum.IncidentAssigned },
            { TicketActionEnum.AcceptIncidentAssignment, TicketSysMessageResourceEnum.IncidentAssignmentAccepted },
            { TicketActionEnum.TakeFromQueueIncident, TicketSysMessageResourceEnum.IncidentTakenFromQueue },
            { TicketActionEnum.StartSolvingIncident, TicketSysMessageResourceEnum.IncidentSolvingStarted },
            { TicketActionEnum.ReturnIncidentForMoreInformation, TicketSysMessageResourceEnum.IncidentReturnedForMoreInformation },
            { TicketActionEnum.SupplyIncidentInformation, TicketSysMessageResourceEnum.IncidentInformationSupplied },
            { TicketActionEnum.ReturnIncidentForMoreInformationAgain, TicketSysMessageResourceEnum.IncidentReturnedForMoreInformation },
            { TicketActionEnum.ResumeIncident, TicketSysMessageResourceEnum.IncidentResumed },
            { TicketActionEnum.PostponeIncident, TicketSysMessageResourceEnum.IncidentPostponed },
            { TicketActionEnum.ResumePostponedIncident, TicketSysMessageResourceEnum.IncidentResumedFromPostpone },
            { TicketActionEnum.ResumePostponedIncidentAutomatically, TicketSysMessageResourceEnum.IncidentResumedFromPostponeAutomatically },
            { TicketActionEnum.SolveIncident, TicketSysMessageResourceEnum.IncidentSolved },
            { TicketActionEnum.ReturnSolvedIncidentToWork, TicketSysMessageResourceEnum.IncidentSolvingStarted },
            { TicketActionEnum.SolveIncidentWaitingForInformation, TicketSysMessageResourceEnum.IncidentSolved },
            { TicketActionEnum.RejectIncidentSolution, TicketSysMessageResourceEnum.IncidentSolutionRejected },
            { TicketActionEnum.ResumeRejectedIncident, TicketSysMessageResourceEnum.RejectedIncidentResumed },
            { TicketActionEnum.AcceptIncidentSolution, TicketSysMessageResourceEnum.IncidentSolutionAccepted },
            { TicketActionEnum.CloseIncident, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.SolveAndCloseIncident, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.SolveAndCloseIncidentWaitingForInformation, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.CloseConfirmedIncident, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.EscalateIncident, TicketSysMessageResourceEnum.IncidentEscalated },
            { TicketActionEnum.TakeEscalatedIncident, TicketSysMessageResourceEnum.EscalatedIncidentTaken },
            { TicketActionEnum.ReleaseEscalatedIncident, TicketSysMessageResourceEnum.EscalatedIncidentReleased },
            { TicketActionEnum.ReactivateIncident, TicketSysMessageResourceEnum.IncidentReactivated },
            { TicketActionEnum.ReactivateIncidentToQueue, TicketSysMessageResourceEnum.IncidentReactivated },

            #endregion
            #region Service request

            { TicketActionEnum.AssignServiceRequest, TicketSysMessageResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.AssignServiceRequestAutomatically, TicketSysMessageResourceEnum.ServiceRequestAssignedAutomatically },
            { TicketActionEnum.AssignServiceRequestByAutomationEvent, TicketSysMessageResourceEnum.ServiceRequestAssignedByAutomationEvent },
            { TicketActionEnum.RejectServiceRequestAssignment, TicketSysMessageResourceEnum.ServiceRequestAssignmentRejected },
            { TicketActionEnum.ReassignServiceRequest, TicketSysMessageResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.AcceptServiceRequestAssignment, TicketSysMessageResourceEnum.ServiceRequestAssignmentAccepted },
            { TicketActionEnum.TakeFromQueueServiceRequest, TicketSysMessageResourceEnum.ServiceRequestTakenFromQueue },
            { TicketActionEnum.StartSolvingServiceRequest, TicketSysMessageResourceEnum.ServiceRequestSolvingStarted },
            { TicketActionEnum.ReturnServiceRequestForMoreInformation, TicketSysMessageResourceEnum.ServiceRequestReturnedForMoreInformation },
            { TicketActionEnum.SupplyServiceRequestInformation, TicketSysMessageResourceEnum.ServiceRequestInformationSupplied },
            { TicketActionEnum.ReturnServiceRequestForMoreInformationAgain, TicketSysMessageResourceEnum.ServiceRequestReturnedForMoreInformation },
            { TicketActionEnum.ResumeServiceRequest, TicketSysMessageResourceEnum.ServiceRequestResumed },
            { TicketActionEnum.PostponeServiceRequest, TicketSysMessageResourceEnum.ServiceRequestPostponed },
            { TicketActionEnum.ResumePostponedServiceRequest, TicketSysMessageResourceEnum.ServiceRequestResumedFromPostpone },
            { TicketActionEnum.ResumePostponedServiceRequestAutomatically, TicketSysMessageResourceEnum.ServiceRequestResumedFromPostponeAutomatically },
            { TicketActionEnum.SolveServiceRequest, TicketSysMessageResourceEnum.ServiceRequestSolved },
            { TicketActionEnum.ReturnSolvedServiceRequestToWork, TicketSysMessageResourceEnum.ServiceRequestSolvingStarted },
            { TicketActionEnum.SolveServiceRequestWaitingForInformation, TicketSysMessageResourceEnum.ServiceRequestSolved },
            { TicketActionEnum.RejectServiceRequestSolution, TicketSysMessageResourceEnum.ServiceRequestSolutionRejected },
            { TicketActionEnum.ResumeRejectedServiceRequest, TicketSysMessageResourceEnum.RejectedServiceRequestResumed },
            { TicketActionEnum.AcceptServiceRequestSolution, TicketSysMessageResourceEnum.ServiceRequestSolutionAccepted },
            { TicketActionEnum.CloseServiceRequest, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.SolveAndCloseServiceRequest, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.SolveAndCloseServiceRequestWaitingForInformation, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.CloseConfirmedServiceRequest, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.EscalateServiceRequest, TicketSysMessageResourceEnum.ServiceRequestEscalated },
            { TicketActionEnum.TakeEscalatedServiceRequest, TicketSysMessageResourceEnum.EscalatedServiceRequestTaken },
            { TicketActionEnum.ReleaseEscalatedServiceRequest, TicketSysMessageResourceEnum.EscalatedServiceRequestReleased },
            { TicketActionEnum.ReactivateServiceRequest, TicketSysMessageResourceEnum.ServiceRequestReactivated },
            { TicketActionEnum.ReactivateServiceRequestToQueue, TicketSysMessageResourceEnum.ServiceRequestReactivated },

            #endregion
            #region Problem

            { TicketActionEnum.AssignProblem, TicketSysMessageResourceEnum.ProblemAssigned },
            { TicketActionEnum.AssignProblemByAutomationEvent, TicketSysMessageResourceEnum.ProblemAssignedByAutomationEvent },
            { TicketActionEnum.StartSolvingProblem, TicketSysMessageResourceEnum.ProblemSolvingStarted },
            { TicketActionEnum.PostponeProblem, TicketSysMessageResourceEnum.ProblemPostponed },
            { TicketActionEnum.ResumePostponedProblem, TicketSysMessageResourceEnum.ProblemResumedFromPostpone },
            { TicketActionEnum.ResumePostponedProblemAutomatically, TicketSysMessageResourceEnum.ProblemResumedFromPostponeAutomatically },
            { TicketActionEnum.SolveProblem, TicketSysMessageResourceEnum.ProblemSolved },
            { TicketActionEnum.RejectProblemSolution, TicketSysMessageResourceEnum.ProblemSolutionRejected },
            { TicketActionEnum.ResumeRejectedProblem, TicketSysMessageResourceEnum.RejectedProblemResumed },
            { TicketActionEnum.AcceptProblemSolution, TicketSysMessageResourceEnum.ProblemSolutionAccepted },
            { TicketActionEnum.MarkProblemAsKnownError, TicketSysMessageResourceEnum.ProblemMarkedAsKnownError },
            { TicketActionEnum.CloseKnownErrorProblem, TicketSysMessageResourceEnum.KnownErrorProblemClosed },
            { TicketActionEnum.CloseProblem, TicketSysMessageResourceEnum.ProblemClosed },
            { TicketActionEnum.ReactivateProblem, TicketSysMessageResourceEnum.ProblemReactivated },
            { TicketActionEnum.ReactivateProblemToQueue, TicketSysMessageResourceEnum.ProblemReactivated },

            #endregion
            #region Change

            { TicketActionEnum.AssignChange, TicketSysMessageResourceEnum.ChangeAssigned },
            { TicketActionEnum.AssignChangeByAutomationEvent, TicketSysMessageResourceEnum.ChangeAssignedByAutomationEvent },
            { TicketActionEnum.TakeFromQueueChange, TicketSysMessageResourceEnum.ChangeTakenFromQueue },
            { TicketActionEnum.StartChangePreparation, TicketSysMessageResourceEnum.ChangePreparationStarted },
            { TicketActionEnum.SubmitChangeForApproval, TicketSysMessageResourceEnum.ChangeSubmittedForApproval },
            { TicketActionEnum.RejectChange, TicketSysMessageResourceEnum.ChangeRejected },
            { TicketActionEnum.ReturnRejectedChangeToPreparation, TicketSysMessageResourceEnum.RejectedChangeReturnedToPreparation },
            { TicketActionEnum.ApproveChange, TicketSysMessageResourceEnum.ChangeApproved },
            { TicketActionEnum.StartChangeImplementation, TicketSysMessageResourceEnum.ChangeImplementationStarted },
            { TicketActionEnum.StartChangeImplementationDirectly, TicketSysMessageResourceEnum.ChangeImplementationStarted },
            { TicketActionEnum.SubmitChangeForTesting, TicketSysMessageResourceEnum.ChangeSubmittedForTesting },
            { TicketActionEnum.FailChangeTest, TicketSysMessageResourceEnum.ChangeTestFailed },
            { TicketActionEnum.ResumeFailedChangeTest, TicketSysMessageResourceEnum.ChangeImplementationResumed },
            { TicketActionEnum.PassChangeTest, TicketSysMessageResourceEnum.ChangeTestPassed },
            { TicketActionEnum.RejectChangeSolution, TicketSysMessageResourceEnum.ChangeSolutionRejected },
            { TicketActionEnum.ResumeRejectedChange, TicketSysMessageResourceEnum.ChangeImplementationResumed },
            { TicketActionEnum.AcceptChangeSolution, TicketSysMessageResourceEnum.ChangeSolutionAccepted },
            { TicketActionEnum.CloseChange, TicketSysMessageResourceEnum.ChangeClosed },
            { TicketActionEnum.CloseStandardChange, TicketSysMessageResourceEnum.ChangeClosed },
            { TicketActionEnum.ReactivateChange, TicketSysMessageResourceEnum.ChangeReactivated },
            { TicketActionEnum.ReactivateChangeToQueue, TicketSysMessageResourceEnum.ChangeReactivated }

            #endregion
        };

        /// <summary>
        /// Only actions listed here produce notifications. Any solve-and-close or close action maps
        /// to the generic TicketClosed.
        /// </summary>
        private static readonly Dictionary<TicketActionEnum, NotificationResourceEnum> Action2Notification = new Dictionary<TicketActionEnum, NotificationResourceEnum>
        {
            #region Incident

            { TicketActionEnum.AssignIncident, NotificationResourceEnum.IncidentAssigned },
            { TicketActionEnum.AssignIncidentAutomatically, NotificationResourceEnum.IncidentAssignedAutomatically },
            { TicketActionEnum.AssignIncidentByAutomationEvent, NotificationResourceEnum.IncidentAssignedByAutomationEvent },
            { TicketActionEnum.RejectIncidentAssignment, NotificationResourceEnum.IncidentAssignmentRejected },
            { TicketActionEnum.ReassignIncident, NotificationResourceEnum.IncidentAssigned },
            { TicketActionEnum.AcceptIncidentAssignment, NotificationResourceEnum.IncidentAssignmentAccepted },
            { TicketActionEnum.StartSolvingIncident, NotificationResourceEnum.IncidentSolvingStarted },
            { TicketActionEnum.ReturnIncidentForMoreInformation, NotificationResourceEnum.IncidentReturnedForMoreInformation },
            { TicketActionEnum.SupplyIncidentInformation, NotificationResourceEnum.IncidentInformationSupplied },
            { TicketActionEnum.ReturnIncidentForMoreInformationAgain, NotificationResourceEnum.IncidentReturnedForMoreInformation },
            { TicketActionEnum.PostponeIncident, NotificationResourceEnum.IncidentPostponed },
            { TicketActionEnum.ResumePostponedIncident, NotificationResourceEnum.IncidentResumedFromPostpone },
            { TicketActionEnum.ResumePostponedIncidentAutomatically, NotificationResourceEnum.IncidentResumedFromPostponeAutomatically },
            { TicketActionEnum.SolveIncident, NotificationResourceEnum.IncidentSolved },
            { TicketActionEnum.SolveAndCloseIncident, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.SolveIncidentWaitingForInformation, NotificationResourceEnum.IncidentSolved },
            { TicketActionEnum.SolveAndCloseIncidentWaitingForInformation, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.CloseConfirmedIncident, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.RejectIncidentSolution, NotificationResourceEnum.IncidentSolutionRejected },
            { TicketActionEnum.AcceptIncidentSolution, NotificationResourceEnum.IncidentSolutionAccepted },
            { TicketActionEnum.EscalateIncident, NotificationResourceEnum.IncidentEscalated },
            { TicketActionEnum.TakeEscalatedIncident, NotificationResourceEnum.EscalatedIncidentTaken },
            { TicketActionEnum.ReactivateIncident, NotificationResourceEnum.IncidentReactivated },
            { TicketActionEnum.ReactivateIncidentToQueue, NotificationResourceEnum.IncidentReactivated },
            { TicketActionEnum.CloseIncident, NotificationResourceEnum.TicketClosed },

            #endregion
            #region Service request

            { TicketActionEnum.AssignServiceRequest, NotificationResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.AssignServiceRequestAutomatically, NotificationResourceEnum.ServiceRequestAssignedAutomatically },
            { TicketActionEnum.AssignServiceRequestByAutomationEvent, NotificationResourceEnum.ServiceRequestAssignedByAutomationEvent },
            { TicketActionEnum.RejectServiceRequestAssignment, NotificationResourceEnum.ServiceRequestAssignmentRejected },
            { TicketActionEnum.ReassignServiceRequest, NotificationResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.AcceptServiceRequestAssignment, NotificationResourceEnum.ServiceRequestAssignmentAccepted },
            { TicketActionEnum.StartSolvingServiceRequest, NotificationResourceEnum.ServiceRequestSolvingStarted },
            { TicketActionEnum.ReturnServiceRequestForMoreInformation, NotificationResourceEnum.ServiceRequestReturnedForMoreInformation },
            { TicketActionEnum.SupplyServiceRequestInformation, NotificationResourceEnum.ServiceRequestInformationSupplied },
            { TicketActionEnum.ReturnServiceRequestForMoreInformationAgain, NotificationResourceEnum.ServiceRequestReturnedForMoreInformation },
            { TicketActionEnum.PostponeServiceRequest, NotificationResourceEnum.ServiceRequestPostponed },
            { TicketActionEnum.ResumePostponedServiceRequest, NotificationResourceEnum.ServiceRequestResumedFromPostpone },
            { TicketActionEnum.SolveServiceRequest, NotificationResourceEnum.ServiceRequestSolved },
            { TicketActionEnum.SolveAndCloseServiceRequest, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.SolveServiceRequestWaitingForInformation, NotificationResourceEnum.ServiceRequestSolved },
            { TicketActionEnum.SolveAndCloseServiceRequestWaitingForInformation, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.CloseConfirmedServiceRequest, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.RejectServiceRequestSolution, NotificationResourceEnum.ServiceRequestSolutionRejected },
            { TicketActionEnum.AcceptServiceRequestSolution, NotificationResourceEnum.ServiceRequestSolutionAccepted },
            { TicketActionEnum.EscalateServiceRequest, NotificationResourceEnum.ServiceRequestEscalated },
            { TicketActionEnum.TakeEscalatedServiceRequest, NotificationResourceEnum.EscalatedServiceRequestTaken },
            { TicketActionEnum.ReactivateServiceRequest, NotificationResourceEnum.ServiceRequestReactivated },
            { TicketActionEnum.ReactivateServiceRequestToQueue, NotificationResourceEnum.ServiceRequestReactivated },
            { TicketActionEnum.CloseServiceRequest, NotificationResourceEnum.TicketClosed },

            #endregion
            #region Problem

            { TicketActionEnum.AssignProblem, NotificationResourceEnum.ProblemAssigned },
            { TicketActionEnum.AssignProblemByAutomationEvent, NotificationResourceEnum.ProblemAssignedByAutomationEvent },
            { TicketActionEnum.StartSolvingProblem, NotificationResourceEnum.ProblemSolvingStarted },
            { TicketActionEnum.PostponeProblem, NotificationResourceEnum.ProblemPostponed },
            { TicketActionEnum.ResumePostponedProblem, NotificationResourceEnum.ProblemResumedFromPostpone },
            { TicketActionEnum.SolveProblem, NotificationResourceEnum.ProblemSolved },
            { TicketActionEnum.RejectProblemSolution, NotificationResourceEnum.ProblemSolutionRejected },
            { TicketActionEnum.ResumeRejectedProblem, NotificationResourceEnum.ProblemSolvingStarted },
            { TicketActionEnum.AcceptProblemSolution, NotificationResourceEnum.ProblemSolutionAccepted },
            { TicketActionEnum.MarkProblemAsKnownError, NotificationResourceEnum.ProblemMarkedAsKnownError },
            { TicketActionEnum.CloseKnownErrorProblem, NotificationResourceEnum.KnownErrorProblemClosed },
            { TicketActionEnum.ReactivateProblem, NotificationResourceEnum.ProblemReactivated },
            { TicketActionEnum.ReactivateProblemToQueue, NotificationResourceEnum.ProblemReactivated },
            { TicketActionEnum.CloseProblem, NotificationResourceEnum.TicketClosed },

            #endregion
            #region Change

            { TicketActionEnum.AssignChange, NotificationResourceEnum.ChangeAssigned },
            { TicketActionEnum.AssignChangeByAutomationEvent, NotificationResourceEnum.ChangeAssignedByAutomationEvent },
            { TicketActionEnum.SubmitChangeForApproval, NotificationResourceEnum.ChangeSubmittedForApproval },
            { TicketActionEnum.RejectChange, NotificationResourceEnum.ChangeRejected },
            { TicketActionEnum.ApproveChange, NotificationResourceEnum.ChangeApproved },
            { TicketActionEnum.SubmitChangeForTesting, NotificationResourceEnum.ChangeSubmittedForTesting },
            { TicketActionEnum.RejectChangeSolution, NotificationResourceEnum.ChangeSolutionRejected },
            { TicketActionEnum.AcceptChangeSolution, NotificationResourceEnum.ChangeSolutionAccepted },
            { TicketActionEnum.ReactivateChange, NotificationResourceEnum.ChangeReactivated },
            { TicketActionEnum.ReactivateChangeToQueue, NotificationResourceEnum.ChangeReactivated },
            { TicketActionEnum.CloseChange, NotificationResourceEnum.TicketClosed },

            #endregion
        };

        /// <summary>
        /// This covers the actions that solve a ticket or close it. SubmitChangeForTesting counts
        /// for changes because the Testing state may be skipped straight to solved. SolveAndClose
        /// variants count as well.
        /// </summary>
        public static bool IsCloseToBeResolvedOrClosed(TicketActionEnum ticketAction)
        {
            // The set is rebuilt on each call. It holds about twenty entries, so this costs
            // little.
            return (
                new HashSet<TicketActionEnum>()
                {
                    #region Incident

                    TicketActionEnum.SolveIncident,
                    TicketActionEnum.SolveAndCloseIncident,
                    TicketActionEnum.SolveIncidentWaitingForInformation,
                    TicketActionEnum.SolveAndCloseIncidentWaitingForInformation,
                    TicketActionEnum.CloseIncident,
                    TicketActionEnum.CloseConfirmedIncident,

                    #endregion
                    #region Service request

                    TicketActionEnum.SolveServiceRequest,
                    TicketActionEnum.SolveServiceRequestWaitingForInformation,
                    TicketActionEnum.SolveAndCloseServiceRequestWaitingForInformation,
                    TicketActionEnum.CloseServiceRequest,
                    TicketActionEnum.CloseConfirmedServiceRequest,
                    TicketActionEnum.SolveAndCloseServiceRequest,

                    #endregion
                    #region Problem

                    TicketActionEnum.SolveProblem,
                    TicketActionEnum.CloseProblem,

                    #endregion
                    #region Change

                    TicketActionEnum.SubmitChangeForTesting,
                    TicketActionEnum.CloseChange,
                    TicketActionEnum.CloseStandardChange

                    #endregion

                }).Any(x => x == ticketAction);
        }

        /// <summary>
        /// allowedMinutes of 0 means reactivation has no time limit. A ticket without a ClosedUTC
        /// is outside any limited period. For example, with 60 minutes, a ticket closed 59 minutes
        /// ago can be reactivated, but one closed 61 minutes ago cannot.
        /// </summary>
        private static bool IsWithinReactivationPeriod(DateTime? closedUtc, int allowedMinutes)
        {
            if (allowedMinutes == 0)
                return true;
            if (!closedUtc.HasValue)
                return false;

            // The comparison is inclusive, so exactly allowedMinutes after closing is still
            // allowed.
            return DateTime.UtcNow - closedUtc.Value <= new TimeSpan(0, allowedMinutes, 0);
        }

        /// <summary>
        /// This returns the steps from the ticket's current state that the user may perform.
        /// forceRight returns every step from that state without any rights checks. Within the
        /// loop, continue skips a step and break adds it.
        /// </summary>
        public static List<PartialStep> GetAvailablePartialSteps(int ticketId, string userProviderKey, bool forceRight = false)
        {
            var ticket = IoCWorker.Resolve<ITicketService>().GetTicket(ticketId);
            IoCWorker.Resolve<IServiceService>();
            var approvalService = IoCWorker.Resolve<IApprovalService>();
            var customerService = IoCWorker.Resolve<ICustomerService>();

            List<PartialStep> availableList = new List<PartialStep>();
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // Only transitions that start from the ticket's current state are considered, so the
            // result never offers a step from another state.
            foreach (var ps in PartialSteps.Where(x => x.CurrentState == ticket.TicketState))
            {
                if (forceRight)
                {
                    availableList.Add(ps);
                    continue;
                }

                switch (ps.Action)
                {
                    #region Create

                    case TicketActionEnum.CreateNonregisteredIncident:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.Service != null)
                        {
                            if (!ticket.Service.TicketTypeParams.Any(x => x.EnableManagement && x.TicketType == TicketTypeEnum.Incident))
                                continue;
                        }
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.CreateNonregisteredServiceRequest:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.Service != null)
                        {
                            if (!ticket.Service.TicketTypeParams.Any(x => x.EnableManagement && x.TicketType == TicketTypeEnum.ServiceRequest))
                                continue;
                        }
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.CreateClosed:
                        if (!(user.IsOperator || ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId)))
                            continue;
                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Incident

                    case TicketActionEnum.TakeFromQueueIncident:
                        if (ticket.Service == null)
                            continue;
                        // Taking from the queue requires three things: the service does not
                        // disable take-from-queue for incidents, the user is an operator, and the
                        // user is a first-level operator of the service.
                        if (!ticket.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && !x.WfDisableTakeFromQueueAction) || !user.IsOperator)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.Incident, 1))
                            continue;
                        // When the Confirmed state is skipped, taking would chain straight into
                        // StartSolvingIncident, which is blocked by active or declined Created
                        // approvals. The same block is therefore applied here.
                        if (ticket.Service.WfDisableIncidentConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.AssignIncident:
                    case TicketActionEnum.ReassignIncident:
                        if (ticket.Service == null)
                            continue;
                        if (!(ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey)))
                            continue;
                        // The same reasoning as for taking from the queue applies: with Confirmed
                        // disabled, assignment chains into starting work, so pending Created
                        // approvals must block it too.
                        if (ticket.Service.WfDisableIncidentConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.RejectIncidentAssignment:
                    case TicketActionEnum.AcceptIncidentAssignment:
                    case TicketActionEnum.CloseConfirmedIncident:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.StartSolvingIncident:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        // Work cannot start while a Created-phase approval is still running or has
                        // been declined.
                        if (approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReturnIncidentForMoreInformation:
                    case TicketActionEnum.ReturnIncidentForMoreInformationAgain:
                    case TicketActionEnum.ResumeIncident:
                    case TicketActionEnum.ResumeRejectedIncident:
                    case TicketActionEnum.CloseIncident:
                    case TicketActionEnum.ReturnSolvedIncidentToWork:
                    case TicketActionEnum.ResumePostponedIncident:
                        // The solver always qualifies. The escalation holder qualifies only when
                        // the service lets specialists control the incident workflow.
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.PostponeIncident:
                        // Postponing can be disabled per service. Otherwise it requires the same
                        // solver or specialist rights as the group above.
                        if (ticket.Service == null || ticket.Service.WfDisableIncidentPostponeAction || (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || !ticket.Service.IncidentSpecialistCanControlWorkflow)))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SolveIncident:
                    case TicketActionEnum.SolveIncidentWaitingForInformation:
                        // The submitter's account is needed to tell whether the submitter is an
                        // operator. A missing account hides the Solve actions.
                        MembershipUserR ur1 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        if (ur1 == null)
                            continue;
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                            continue;
                        // Plain Solve waits for the submitter's acceptance. It is hidden when the
                        // solve step is disabled, or for email tickets whose requestor is shielded
                        // (including when there is no mailbox) and who is not an operator, unless
                        // a Completed approval will be required.
                        if (ticket.Service.WfDisableIncidentFinishSolutionAction || (ticket.EmailBehavior && ((ticket.ServiceMailbox == null || ticket.ServiceMailbox.ShieldTheRequestor) && !ur1.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed))))
                            continue;
                        // Portal tickets with a shielded requestor who is not an operator cannot
                        // use the accept/reject round, so plain Solve is hidden and only
                        // SolveAndClose applies.
                        if (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur1.IsOperator)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SolveAndCloseIncident:
                    case TicketActionEnum.SolveAndCloseIncidentWaitingForInformation:

                        MembershipUserR ur2 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        // SolveAndClose is offered roughly where plain Solve is not. The same
                        // solver or specialist rights apply, but it is hidden when the finish step
                        // is enabled and the submitter can take part normally.
                        if ((ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                            || (!ticket.Service.WfDisableIncidentFinishSolutionAction 
                                && ur2 != null 
                                    && !(ticket.EmailBehavior && ticket.ServiceMailbox != null && ticket.ServiceMailbox.ShieldTheRequestor && !ur2.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed)) 
                                        && !(ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur2.IsOperator)))
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.EscalateIncident:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (ticket.Service == null || !ticket.Service.IncidentEnableEscalation)
                            continue;
                        // A ticket can be escalated again only when it is not escalated or has
                        // been released (EscalatedAtFn).
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.Normal && ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtFn)
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.TakeEscalatedIncident:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtFo)
                            continue;
                        if (ticket.Service == null)
                            continue;
                        // Taking an escalation requires a second-level operator of the service.
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.Incident, 2))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReleaseEscalatedIncident:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtFo && ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtBackup)
                            continue;
                        // The escalation holder, the solver or an incident manager of the service
                        // may release.
                        if (ticket.Escalated2ndLineSupportKey != userProviderKey && ticket.SolverKey != userProviderKey && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SupplyIncidentInformation:
                        // Submitters, and customers who may manage their tickets, supply
                        // information unless the service completes this step from the submitter's
                        // message. Otherwise only the solver or an allowed specialist can record
                        // it.
                        if ((ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            && ticket.ServiceId.HasValue && !ticket.Service.WfDoIncidentCompleteActionBySubmittersMessage)
                        {
                            availableList.Add(ps);
                            break;
                        }
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.RejectIncidentSolution:
                    case TicketActionEnum.AcceptIncidentSolution:
                        if (ticket.SubmitterKey != userProviderKey && !customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                        {
                            // When the submitter cannot answer through the system (shielded, or
                            // the ticket came in personally, by phone or by other means), the
                            // solver or an allowed specialist may accept or reject on their
                            // behalf.
                            var submitterIsShielded = (ticket.EmailBehavior && ticket.ServiceMailbox != null && ticket.ServiceMailbox.ShieldTheRequestor)
                                || (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor)
                                || ticket.TicketSource == TicketSourceEnum.Personal
                                || ticket.TicketSource == TicketSourceEnum.Other
                                || ticket.TicketSource == TicketSourceEnum.Phone;
                            if (!submitterIsShielded)
                                continue;
                            if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                                continue;
                        }
                        // Acceptance waits until no Completed-phase approval is still active.
                        // Declined approvals do not block it.
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateIncidentToQueue:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateIncidents)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateIncidentsMinutes))
                            continue;

                        // A submitter who is neither the solver nor a manager may reopen to the
                        // queue only when the service sets submitter reactivation to ToQueue.
                        if ((ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterIncidents == TicketReactivationTypeEnum.ToQueue)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // Staff may send the ticket back to the queue while Created approvals are
                        // active or declined, the case where reactivating to the solver is
                        // refused.
                        if ((ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.IncidentSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // Otherwise, returning to the queue is allowed only for tickets that never
                        // had a solver, and only by incident managers.
                        if (ticket.SolverKey != null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateIncident:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateIncidents)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateIncidentsMinutes))
                            continue;

                        // The solver, an allowed specialist or a manager may reopen to the same
                        // solver if the ticket had a solver and no Created approval is pending or
                        // declined.
                        if (ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.IncidentSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // A submitter other than the solver may reopen to the solver only when the
                        // service sets submitter reactivation to ToSolver and the submitter is not
                        // a manager.
                        if (!(ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            || ticket.SolverKey == null || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterIncidents != TicketReactivationTypeEnum.ToSolver)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Service request

                    case TicketActionEnum.TakeFromQueueServiceRequest:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && !x.WfDisableTakeFromQueueAction) || !user.IsOperator)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.ServiceRequest, 1))
                            continue;
                        // This mirrors the incident rule: with Confirmed skipped, taking chains
                        // into starting work, so pending Created approvals block it.
                        if (ticket.Service.WfDisableServiceRequestConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.AssignServiceRequest:
                    case TicketActionEnum.ReassignServiceRequest:
                        if (ticket.Service == null)
                            continue;
                        if (!(ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey)))
                            continue;
                        if (ticket.Service.WfDisableServiceRequestConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.StartSolvingServiceRequest:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        // Work cannot start while Created approvals are active or declined.
                        if (approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.RejectServiceRequestAssignment:
                    case TicketActionEnum.AcceptServiceRequestAssignment:
                    case TicketActionEnum.CloseConfirmedServiceRequest:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReturnServiceRequestForMoreInformation:
                    case TicketActionEnum.ReturnServiceRequestForMoreInformationAgain:
                    case TicketActionEnum.ResumeServiceRequest:
                    case TicketActionEnum.ResumePostponedServiceRequest:
                    case TicketActionEnum.ResumeRejectedServiceRequest:
                    case TicketActionEnum.CloseServiceRequest:
                    case TicketActionEnum.ReturnSolvedServiceRequestToWork:
                        // For service requests the specialist check uses
                        // ServiceRequestSpecialistCanControlWorkflow.
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.PostponeServiceRequest:
                        if (ticket.Service == null || ticket.Service.WfDisableServiceRequestPostponeAction || (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow)))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SolveServiceRequest:
                    case TicketActionEnum.SolveServiceRequestWaitingForInformation:
                        MembershipUserR ur3 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        if (ur3 == null || ticket.Service == null)
                            continue;
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                            continue;
                        // This mirrors the incident Solve rule, including when there is no
                        // mailbox.
                        if (ticket.Service.WfDisableServiceRequestFinishSolutionAction || (ticket.EmailBehavior && ((ticket.ServiceMailbox == null || ticket.ServiceMailbox.ShieldTheRequestor) && !ur3.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed))))
                            continue;
                        if (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur3.IsOperator)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SolveAndCloseServiceRequest:
                    case TicketActionEnum.SolveAndCloseServiceRequestWaitingForInformation:

                        MembershipUserR ur4 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        // This mirrors the incident SolveAndClose rule, with an explicit service
                        // check first.
                        if (ticket.Service == null
                            || (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                            || (!ticket.Service.WfDisableServiceRequestFinishSolutionAction
                                && ur4 != null
                                    && !(ticket.EmailBehavior && ticket.ServiceMailbox != null && ticket.ServiceMailbox.ShieldTheRequestor && !ur4.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed))
                                        && !(ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur4.IsOperator)))
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.EscalateServiceRequest:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (ticket.Service == null || !ticket.Service.ServiceRequestEnableEscalation)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.Normal && ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtFn)
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.TakeEscalatedServiceRequest:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtFo)
                            continue;
                        if (ticket.Service == null)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.ServiceRequest, 2))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReleaseEscalatedServiceRequest:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtFo && ticket.TicketEscalationState != TicketEscalationStateEnum.EscalatedAtBackup)
                            continue;
                        if (ticket.Escalated2ndLineSupportKey != userProviderKey && ticket.SolverKey != userProviderKey && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SupplyServiceRequestInformation:
                        // Submitter-side supply is allowed unless the service completes this step
                        // from the submitter's message.
                        if ((ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            && ticket.ServiceId.HasValue && !ticket.Service.WfDoServiceRequestCompleteActionBySubmittersMessage)
                        {
                            availableList.Add(ps);
                            break;
                        }
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.RejectServiceRequestSolution:
                    case TicketActionEnum.AcceptServiceRequestSolution:
                        if (ticket.SubmitterKey != userProviderKey && !customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                        {
                            // This mirrors the incident shielding rule for acting on the
                            // submitter's behalf.
                            var submitterIsShielded = (ticket.EmailBehavior && ticket.ServiceMailbox != null && ticket.ServiceMailbox.ShieldTheRequestor)
                                || (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor)
                                || ticket.TicketSource == TicketSourceEnum.Personal
                                || ticket.TicketSource == TicketSourceEnum.Other
                                || ticket.TicketSource == TicketSourceEnum.Phone;
                            if (!submitterIsShielded)
                                continue;
                            if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                                continue;
                        }
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateServiceRequestToQueue:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateServiceRequests)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateServiceRequestsMinutes))
                            continue;

                        // Submitters reopen to the queue only under the ToQueue setting and only
                        // when they are not solver or manager.
                        if ((ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterServiceRequests == TicketReactivationTypeEnum.ToQueue)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if ((ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.ServiceRequestSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.SolverKey != null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateServiceRequest:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateServiceRequests)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateServiceRequestsMinutes))
                            continue;

                        // Reopening to the same solver requires an existing solver and no pending
                        // or declined Created approvals.
                        if (ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.ServiceRequestSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (!(ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            || ticket.SolverKey == null || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterServiceRequests != TicketReactivationTypeEnum.ToSolver)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Problem

                    case TicketActionEnum.AssignProblem:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            continue;
                        // Problems can be assigned only once no Created approval is active.
                        // Declined approvals do not block assignment.
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.RejectProblemSolution:
                    case TicketActionEnum.AcceptProblemSolution:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            continue;
                        // Managers accept or reject a problem solution once the Completed
                        // approvals are no longer active.
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.StartSolvingProblem:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.PostponeProblem:
                    case TicketActionEnum.ResumePostponedProblem:
                    case TicketActionEnum.SolveProblem:
                    case TicketActionEnum.ResumeRejectedProblem:
                    case TicketActionEnum.CloseProblem:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.MarkProblemAsKnownError:
                    case TicketActionEnum.CloseKnownErrorProblem:
                        if (ticket.Service == null)
                            continue;
                        // The solver or a problem manager of the service may mark a known error or
                        // close it.
                        if (ticket.SolverKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                                continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateProblemToQueue:
                        // For problems, only the submitter in person qualifies; delegated customer
                        // management is not checked.
                        if (ticket.Service != null && ticket.SubmitterKey == userProviderKey && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterProblems == TicketReactivationTypeEnum.ToQueue)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service == null || ticket.SolverKey != null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateProblem:
                        // The solver or a manager may reopen to the solver when no Created
                        // approval is pending or declined.
                        if (ticket.Service != null && ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service == null || ticket.SolverKey == null || ticket.SubmitterKey != userProviderKey || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterProblems != TicketReactivationTypeEnum.ToSolver)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Change

                    case TicketActionEnum.AssignChange:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.TakeFromQueueChange:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Change && !x.WfDisableTakeFromQueueAction) || !user.IsOperator)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.Change, 1))
                            continue;
                        // Taking a change from the queue waits for active Created approvals to
                        // finish.
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.StartChangePreparation:
                        if (ticket.Service == null || ticket.Service.WfDisableChangeStartPreparationAction)
                            continue;
                        // Standard changes skip preparation and use
                        // StartChangeImplementationDirectly instead.
                        if (ticket.TicketSubType == TicketSubTypeEnum.Standard || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SubmitChangeForApproval:
                    case TicketActionEnum.ReturnRejectedChangeToPreparation:
                    case TicketActionEnum.StartChangeImplementation:
                    case TicketActionEnum.ResumeRejectedChange:
                    case TicketActionEnum.CloseChange:
                    case TicketActionEnum.ResumeFailedChangeTest:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.RejectChange:
                    case TicketActionEnum.ApproveChange:
                        if (ticket.Service == null)
                            continue;
                        // The submitter or a change manager decides approval, once the
                        // Prepared-phase approval round is no longer active.
                        if (ticket.SubmitterKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                                continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Prepared))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.FailChangeTest:
                    case TicketActionEnum.PassChangeTest:
                        if (ticket.Service == null)
                            continue;
                        if (ticket.SubmitterKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                                continue;
                        // Test results are recorded by the submitter or a manager after
                        // Implemented approvals finish.
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Implemented))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.RejectChangeSolution:
                    case TicketActionEnum.AcceptChangeSolution:
                        if (ticket.Service == null)
                            continue;
                        if (ticket.SubmitterKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                                continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.StartChangeImplementationDirectly:
                        if (ticket.Service == null)
                            continue;
                        // Direct implementation is for Standard changes, or for any change when
                        // the service disables preparation. It is only for the solver.
                        if ((ticket.TicketSubType != TicketSubTypeEnum.Standard && !ticket.Service.WfDisableChangeStartPreparationAction) || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.SubmitChangeForTesting:
                        // Standard changes are closed with CloseStandardChange instead of going
                        // through testing.
                        if (ticket.TicketSubType == TicketSubTypeEnum.Standard || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.CloseStandardChange:
                        if (ticket.TicketSubType != TicketSubTypeEnum.Standard || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateChangeToQueue:
                        // Change reactivation has no time limit or enable flag here, unlike
                        // incidents and service requests.
                        if (ticket.Service != null && ticket.SubmitterKey == userProviderKey && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterChanges == TicketReactivationTypeEnum.ToQueue)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service == null || ticket.SolverKey != null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.ReactivateChange:
                        // The solver or a change manager may reopen to the same solver when no
                        // Created approval is pending or declined.
                        if (ticket.Service != null && ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Created))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service == null || ticket.SolverKey == null || ticket.SubmitterKey != userProviderKey || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterChanges != TicketReactivationTypeEnum.ToSolver)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                }
            }


            // When a user qualifies for both kinds of reactivation, the queue variant is dropped
            // and the to-solver variant is kept. With forceRight both stay.
            if (!forceRight)
            {
                // Find returns the first matching step. At most one can exist, because each state
                // has a single row for each action.
                if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateIncidentToQueue))
                    if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateIncident))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.ReactivateIncidentToQueue));

                if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateServiceRequestToQueue))
                    if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateServiceRequest))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.ReactivateServiceRequestToQueue));

                if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateProblemToQueue))
                    if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateProblem))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.ReactivateProblemToQueue));

                if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateChangeToQueue))
                    if (availableList.Any(x => x.Action == TicketActionEnum.ReactivateChange))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.ReactivateChangeToQueue));
            }

            return availableList;
        }

        /// <summary>
        /// This performs one workflow action after checking it against GetAvailablePartialSteps.
        /// param1 carries the solver or escalation key where needed. forceRight skips rights
        /// checks, skipMode silences system messages and most notifications for chained steps, and
        /// skipTicketSysMessage suppresses only the log entry. It returns OK, a warning when
        /// closing or reopening is refused, or an error.
        /// </summary>
        public static OperationMessage DoAction(int ticketId, string userProviderKey, TicketActionEnum action, string param1, ActionInterfaceSourceEnum actionInterfaceSource, bool forceRight = false, bool skipMode = false,
            bool skipTicketSysMessage = false,
            AutomaticTicketAssignment automaticTicketAssignment = null, Requestor.Domain.Model.Entities.AutomationEvent automationEvent = null,
            bool blockSatisfactionAndSurveyAndEmailAndPushNotifications = false)
        {
            var unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
            var ticketService = IoCWorker.Resolve<ITicketService>();
            IoCWorker.Resolve<INotificationService>();

            var ticket = ticketService.GetTicket(ticketId);

            var approvalService = IoCWorker.Resolve<IApprovalService>();
            var slaService = IoCWorker.Resolve<ISlaService>();
            var taskTemplateSetService = IoCWorker.Resolve<ITaskTemplateSetService>();
            var satisfactionService = IoCWorker.Resolve<ISatisfactionService>();
            var surveyService = IoCWorker.Resolve<ISurveyService>();
            IoCWorker.Resolve<IEventService>();
            var automationEventService = IoCWorker.Resolve<IAutomationEventService>();

            // Rights are checked by building the same list the user interface shows. With
            // forceRight every step from the current state is offered, so forceRight callers can
            // perform any transition the table allows from that state.
            IEnumerable<PartialStep> actions = Workflow.GetAvailablePartialSteps(ticketId, userProviderKey, forceRight);
            // An action that is not valid for the ticket's current state, or that the user may not
            // perform, falls through to ActionIsNotAvailable. Nothing is changed in that case.
            if (actions.Select(x => x.Action).Contains(action))
            {
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                MembershipUserR user1 = null;
                var isUserSolver = false;
                string userFullName = user?.FullName_PreferDisplayName;
                string userUserProviderKey = user?.UserProviderKey;
                string solverFullName = null;
                string solverUserProviderKey = null;

                switch (action)
                {
                    case TicketActionEnum.AssignIncident:
                    case TicketActionEnum.ReassignIncident:
                    case TicketActionEnum.AssignIncidentAutomatically:
                    case TicketActionEnum.AssignIncidentByAutomationEvent:
                    case TicketActionEnum.AssignServiceRequest:
                    case TicketActionEnum.ReassignServiceRequest:
                    case TicketActionEnum.AssignServiceRequestAutomatically:
                    case TicketActionEnum.AssignServiceRequestByAutomationEvent:
                        // isUserSolver is set only for incident and service request assignments.
                        // It tells InsertSysMessage that the solver fields describe the newly
                        // assigned solver.
                        isUserSolver = true;
                        // For assign actions param1 is the solver's provider key. The assignment
                        // fails before any change if that account cannot be found.
                        user1 = MembershipR.GetUserByUserProviderKey(param1);

                        if (user1 == null)
                            return new OperationMessage("Solver account does not exist.", MessageType.Error);

                        solverFullName = user1.FullName_PreferDisplayName;
                        solverUserProviderKey = user1.UserProviderKey;

                        if (action == TicketActionEnum.AssignIncidentAutomatically || action == TicketActionEnum.AssignServiceRequestAutomatically)
                        {
                            // Automatic and automation-event assignments run without a signed-in
                            // user. The rule or event name is then used as the actor in the log.
                            if (userFullName == null && automaticTicketAssignment != null)
                                userFullName = automaticTicketAssignment.Name;
                        }

                        if (action == TicketActionEnum.AssignIncidentByAutomationEvent || action == TicketActionEnum.AssignServiceRequestByAutomationEvent)
                        {
                            if (userFullName == null && automationEvent != null)
                                userFullName = automationEvent.Name;
                        }

                        break;

                    case TicketActionEnum.EscalateIncident:
                    case TicketActionEnum.EscalateServiceRequest:

                        // For escalation param1 is optional. Without it the log shows the
                        // localized queue name in parentheses instead of a person.
                        user1 = (!string.IsNullOrEmpty(param1) ? MembershipR.GetUserByUserProviderKey(param1) : null);
                        solverFullName = (user1 != null ? user1.FullName_PreferDisplayName : "(" + LocalizationRes.Queue + ")");
                        solverUserProviderKey = (user1 != null ? param1 : null);
                        break;

                    case TicketActionEnum.AssignProblem:
                    case TicketActionEnum.AssignProblemByAutomationEvent:
                    case TicketActionEnum.AssignChange:
                    case TicketActionEnum.AssignChangeByAutomationEvent:
                        user1 = MembershipR.GetUserByUserProviderKey(param1);

                        if (user1 == null)
                            return new OperationMessage("Solver account does not exist.", MessageType.Error);

                        solverFullName = user1.FullName_PreferDisplayName;
                        solverUserProviderKey = user1.UserProviderKey;

                        if (action == TicketActionEnum.AssignProblemByAutomationEvent || action == TicketActionEnum.AssignChangeByAutomationEvent)
                        {
                            if (userFullName == null && automationEvent != null)
                                userFullName = automationEvent.Name;
                        }

                        break;
                }


                // Single() relies on each (CurrentState, Action) pair appearing at most once in
                // PartialSteps. Actions such as ReleaseEscalatedIncident appear under several
                // states, but only once per state, so filtering by the ticket's current state
                // leaves exactly one match. Adding a second row with the same state and action
                // makes this throw.
                var partialStep = actions.Where(x => x.CurrentState == ticket.TicketState && x.Action == action).Single();


                switch (action)
                {
                    case TicketActionEnum.TakeFromQueueIncident:
                    case TicketActionEnum.TakeFromQueueServiceRequest:
                    case TicketActionEnum.TakeFromQueueChange:
                        ticket.SolverKey = userProviderKey;
                        ticket.SolverFullName = user.FullName_PreferDisplayName.Truncate(256);
                        ticket.SolverFullNameLastNameFirst = user.FullName_PreferDisplayName_ElseLastNameFirst.Truncate(256);
                        // Response time is measured from creation. For example, a ticket created
                        // at 09:00 and taken at 09:45 records 45 minutes.
                        ticketService.InsertTicketMetric(ticketId, DateTime.UtcNow - ticket.CreatedUTC, TicketMetricsEnum.SolverResponseTime);
                        break;

                    case TicketActionEnum.AssignIncident:
                    case TicketActionEnum.ReassignIncident:
                    case TicketActionEnum.AssignIncidentAutomatically:
                    case TicketActionEnum.AssignIncidentByAutomationEvent:
                    case TicketActionEnum.AssignServiceRequest:
                    case TicketActionEnum.ReassignServiceRequest:
                    case TicketActionEnum.AssignServiceRequestAutomatically:
                    case TicketActionEnum.AssignServiceRequestByAutomationEvent:
                    case TicketActionEnum.AssignProblem:
                    case TicketActionEnum.AssignProblemByAutomationEvent:
                    case TicketActionEnum.AssignChange:
                    case TicketActionEnum.AssignChangeByAutomationEvent:
                        ticket.SolverKey = param1;
                        ticket.SolverFullName = user1.FullName_PreferDisplayName.Truncate(256);
                        ticket.SolverFullNameLastNameFirst = user1.FullName_PreferDisplayName_ElseLastNameFirst.Truncate(256);
                        // forceRight assignments, such as chained or administrative ones, do not
                        // record a response-time metric. Only assignments the user was entitled to
                        // make are recorded.
                        if (!forceRight)
                            ticketService.InsertTicketMetric(ticketId, DateTime.UtcNow - ticket.CreatedUTC, TicketMetricsEnum.SolverResponseTime);
                        break;

                    case TicketActionEnum.StartSolvingIncident:
                    case TicketActionEnum.StartSolvingServiceRequest:
                    case TicketActionEnum.StartSolvingProblem:
                    case TicketActionEnum.StartChangePreparation:
                    case TicketActionEnum.StartChangeImplementationDirectly:
                        // Only the first start is recorded. Resuming, reactivating to the solver
                        // or repeating preparation keeps the original StartSolvingUTC.
                        if (ticket.StartSolvingUTC == null)
                            ticket.StartSolvingUTC = DateTime.UtcNow;
                        break;

                    case TicketActionEnum.SolveIncident:
                    case TicketActionEnum.SolveIncidentWaitingForInformation:
                    case TicketActionEnum.SolveServiceRequest:
                    case TicketActionEnum.SolveServiceRequestWaitingForInformation:
                    case TicketActionEnum.SolveProblem:
                    case TicketActionEnum.PassChangeTest:
                        // Solving starts the Completed approval round before the state changes.
                        // That round then blocks Accept/RejectSolution in GetAvailablePartialSteps
                        // while any of its approvals is active.
                        ticket.MarkedAsSolvedUTC = DateTime.UtcNow;
                        approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Completed);
                        // Both the Solution SLA and the TotalPossible SLA stop when the ticket is
                        // marked solved, not when it is closed.
                        slaService.FinishActiveTicketSlas(ticket, SlaTypeEnum.Solution);
                        slaService.FinishActiveTicketSlas(ticket, SlaTypeEnum.TotalPossible);
                        break;

                    case TicketActionEnum.SolveAndCloseIncident:
                    case TicketActionEnum.SolveAndCloseIncidentWaitingForInformation:
                    case TicketActionEnum.SolveAndCloseServiceRequest:
                    case TicketActionEnum.SolveAndCloseServiceRequestWaitingForInformation:
                    case TicketActionEnum.CloseStandardChange:

                        // Closing is refused while any subticket is still open. The returned
                        // warning lists their references, for example "INC-12, INC-15", in the
                        // localized message. The ticket is left unchanged and unsaved.
                        var unclosedSubtickets = ticketService.GetUnclosedSubtickets(ticket.Id);
                        if (unclosedSubtickets.Any())
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseChildrenAreNotClosed,
                            string.Join(", ", unclosedSubtickets.Select(x => x.TicketREF))), MessageType.Warning);
                        }

                        // The solve-and-close actions set MarkedAsSolvedUTC themselves, because
                        // they never pass through the Solve branch above. They do not finish SLAs
                        // or start Completed approvals here; closing is left to
                        // CloseTicketFromWorkflow.
                        ticket.MarkedAsSolvedUTC = DateTime.UtcNow;
                        // The block flag passes through so that closes caused by automation can
                        // avoid satisfaction requests, surveys, emails and push notifications.
                        ticketService.CloseTicketFromWorkflow(ticket, userProviderKey, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
                        break;

                    case TicketActionEnum.RejectIncidentSolution:
                    case TicketActionEnum.RejectServiceRequestSolution:
                    case TicketActionEnum.RejectProblemSolution:
                    case TicketActionEnum.RejectChangeSolution:
                        // Rejecting a solution clears the solved timestamp but keeps the Completed
                        // approvals. They are only deleted when work resumes, through
                        // ResumeRejected*.
                        ticket.MarkedAsSolvedUTC = null;
                        break;

                    case TicketActionEnum.ReturnSolvedIncidentToWork:
                    case TicketActionEnum.ReturnSolvedServiceRequestToWork:
                        ticket.MarkedAsSolvedUTC = null;
                        // Returning a solved ticket to work discards the Completed approval round,
                        // so the next Solve starts a fresh one.
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed);
                        break;

                    case TicketActionEnum.CreateClosed:
                    case TicketActionEnum.CloseIncident:
                    case TicketActionEnum.CloseConfirmedIncident:
                    case TicketActionEnum.CloseServiceRequest:
                    case TicketActionEnum.CloseConfirmedServiceRequest:
                    case TicketActionEnum.CloseKnownErrorProblem:
                    case TicketActionEnum.CloseProblem:
                    case TicketActionEnum.CloseChange:
                        // The plain close actions, including CreateClosed, apply the same
                        // subticket rule as the solve-and-close ones.
                        var unclosedSubtickets1 = ticketService.GetUnclosedSubtickets(ticket.Id);
                        if (unclosedSubtickets1.Any())
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseChildrenAreNotClosed,
                            string.Join(", ", unclosedSubtickets1.Select(x => x.TicketREF))), MessageType.Warning);
                        }

                        ticketService.CloseTicketFromWorkflow(ticket, userProviderKey, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
                        break;

                    case TicketActionEnum.EscalateIncident:
                    case TicketActionEnum.EscalateServiceRequest:
                        ticket.FunctionEscalatedTo2ndLineSupport = true;
                        if (!string.IsNullOrEmpty(param1))
                        {
                            ticket.Escalated2ndLineSupportKey = param1;
                            // An escalation with a named user goes straight to that user
                            // (EscalatedAtBackup). An empty param1 leaves the ticket for any
                            // level-2 operator to take (EscalatedAtFo).
                            ticket.Escalated2ndLineSupportFullName = MembershipR.GetUserByUserProviderKey(param1).FullName_PreferDisplayName.Truncate(256);
                            ticket.TicketEscalationState = TicketEscalationStateEnum.EscalatedAtBackup;
                        }
                        else
                        {
                            ticket.TicketEscalationState = TicketEscalationStateEnum.EscalatedAtFo;
                        }
                        break;

                    case TicketActionEnum.TakeEscalatedIncident:
                    case TicketActionEnum.TakeEscalatedServiceRequest:
                        // The user who takes the ticket becomes the escalation holder. From then
                        // on, the IncidentSpecialistCanControlWorkflow /
                        // ServiceRequestSpecialistCanControlWorkflow checks grant that user
                        // workflow rights.
                        ticket.Escalated2ndLineSupportKey = userProviderKey;
                        ticket.Escalated2ndLineSupportFullName = user.FullName_PreferDisplayName.Truncate(256);
                        ticket.TicketEscalationState = TicketEscalationStateEnum.EscalatedAtBackup;

                        break;

                    case TicketActionEnum.ReleaseEscalatedIncident:
                    case TicketActionEnum.ReleaseEscalatedServiceRequest:
                        // Releasing returns the ticket to EscalatedAtFn but leaves
                        // Escalated2ndLineSupportKey set. Escalation is allowed again from this
                        // state.
                        ticket.TicketEscalationState = TicketEscalationStateEnum.EscalatedAtFn;
                        break;

                    case TicketActionEnum.ReactivateIncident:
                    case TicketActionEnum.ReactivateServiceRequest:
                    case TicketActionEnum.ReactivateProblem:
                    case TicketActionEnum.ReactivateChange:
                        var parentTicket = ticketService.GetParentTicket(ticket.Id);
                        // A child cannot be reopened while its parent is closed, which keeps the
                        // rule that a parent closes only after all its children. The message key
                        // is reused for the reactivation refusal.
                        if (parentTicket != null && parentTicket.Closed)
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseParentTicketIsClosed,
                                parentTicket.TicketREF), MessageType.Warning);
                        }

                        // The archive flag is cleared before the ticket is reopened, so an active
                        // ticket is never archived.
                        if (ticket.Archived)
                        {
                            ticketService.SetArchived(ticket, false, userProviderKey,
                                user.IsSuperOperator, user.FullName, true);
                        }

                        // Reactivating to the solver keeps SolverKey and StartSolvingUTC, so the
                        // same person continues. Only the closing and solved data are reset.
                        ticket.MarkedAsSolvedUTC = null;
                        ticket.Closed = false;
                        ticket.ClosedUTC = null;
                        ticket.ForceClosed = false;

                        // Automation run history is removed, so events that already fired for this
                        // ticket can fire again after reopening.
                        automationEventService.DeleteAutomationEventRuns(ticketId);

                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed);

                        // Surveys and satisfaction records for the earlier closing are removed, so
                        // a new close can request them again.
                        surveyService.DeleteSurveysForTicket(ticket.Id);
                        satisfactionService.DeleteSatisfactionsForTicket(ticket.Id);
                        break;

                    case TicketActionEnum.ReactivateIncidentToQueue:
                    case TicketActionEnum.ReactivateServiceRequestToQueue:
                    case TicketActionEnum.ReactivateProblemToQueue:
                        var parentTicket1 = ticketService.GetParentTicket(ticket.Id);
                        if (parentTicket1 != null && parentTicket1.Closed)
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseParentTicketIsClosed,
                                parentTicket1.TicketREF), MessageType.Warning);
                        }

                        if (ticket.Archived)
                        {
                            ticketService.SetArchived(ticket, false, userProviderKey,
                                user.IsSuperOperator, user.FullName, true);
                        }

                        // Reactivating to the queue also clears the solver and the start time. The
                        // ticket re-enters New as if unhandled, and a new SolverResponseTime
                        // metric will be recorded on the next take or assign.
                        ticket.StartSolvingUTC = null;
                        ticket.MarkedAsSolvedUTC = null;
                        ticket.Closed = false;
                        ticket.ClosedUTC = null;
                        ticket.ForceClosed = false;
                        ticket.SolverKey = null;
                        ticket.SolverFullName = null;
                        ticket.SolverFullNameLastNameFirst = null;

                        automationEventService.DeleteAutomationEventRuns(ticketId);


                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed);

                        // Returning to New restarts the Created approval round. This matters
                        // because StartSolving* and TakeFromQueue/Assign are blocked while Created
                        // approvals are active or declined.
                        approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Created);

                        surveyService.DeleteSurveysForTicket(ticket.Id);
                        satisfactionService.DeleteSatisfactionsForTicket(ticket.Id);
                        break;

                    // Changes are handled separately from the other queue reactivations. Created,
                    // Completed and Prepared approvals are all deleted, and no Created round is
                    // started again.
                    case TicketActionEnum.ReactivateChangeToQueue:
                        var parentTicket3 = ticketService.GetParentTicket(ticket.Id);
                        if (parentTicket3 != null && parentTicket3.Closed)
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseParentTicketIsClosed,
                                parentTicket3.TicketREF), MessageType.Warning);
                        }

                        if (ticket.Archived)
                        {
                            ticketService.SetArchived(ticket, false, userProviderKey,
                                user.IsSuperOperator, user.FullName, true);
                        }

                        ticket.StartSolvingUTC = null;
                        ticket.MarkedAsSolvedUTC = null;
                        ticket.Closed = false;
                        ticket.ClosedUTC = null;
                        ticket.ForceClosed = false;
                        ticket.SolverKey = null;
                        ticket.SolverFullName = null;
                        ticket.SolverFullNameLastNameFirst = null;

                        automationEventService.DeleteAutomationEventRuns(ticketId);

                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Created);
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed);
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Prepared);

                        surveyService.DeleteSurveysForTicket(ticket.Id);
                        satisfactionService.DeleteSatisfactionsForTicket(ticket.Id);
                        break;

                    case TicketActionEnum.SubmitChangeForApproval:
                        approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Prepared);
                        break;

                    case TicketActionEnum.ResumeRejectedIncident:
                    case TicketActionEnum.ResumeRejectedServiceRequest:
                    case TicketActionEnum.ResumeRejectedProblem:
                    case TicketActionEnum.ResumeRejectedChange:
                        // The Completed round from the rejected solution is cleared here, so that
                        // the next Solve or PassChangeTest initiates new approvals.
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Completed);
                        break;
                    case TicketActionEnum.SubmitChangeForTesting:
                        // The Implemented approval round only starts when testing is enabled.
                        // Otherwise the chained PassChangeTest below moves the change on at once,
                        // and an approval round here would have no Testing state to block.
                        if (!ticket.Service.WfDisableChangeTestingState)
                        {
                            approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Implemented);
                        }
                        break;

                    case TicketActionEnum.ResumePostponedIncident:
                    case TicketActionEnum.ResumePostponedServiceRequest:
                        // Any pending automatic resume time is cleared when a user resumes
                        // manually. The automatic resume actions do not clear it here.
                        ticket.PostponedUntilUtc = null;
                        break;
                }

                // The target state comes from the transition table, not from the switch above.
                // Every early return above this point leaves the ticket state untouched and skips
                // WorkflowUpdateTicket and SaveChanges.
                ticket.TicketState = partialStep.TargetState;
                // The state change is staged together with the action's field changes, so all of
                // them are saved by the single SaveChanges below.
                ticketService.WorkflowUpdateTicket(ticket);

                // In skipMode only the two StartSolving actions reach this block. Even for them,
                // the inner check writes no system message, so only their notifications go out.
                // Every other chained step is silent.
                if (!skipMode || action == TicketActionEnum.StartSolvingIncident || action == TicketActionEnum.StartSolvingServiceRequest)
                {
                    // skipTicketSysMessage suppresses only the log entry. Notifications below are
                    // still sent unless skipMode also applies.
                    if (!skipMode && !skipTicketSysMessage)
                    {
                        // An action missing from Action2SysMessage is still logged, as Undefined,
                        // rather than silently dropped. Mapping an action to Empty is the way to
                        // log nothing on purpose, as the two create actions do.
                        if (Action2SysMessage.ContainsKey(action))
                        {
                            var sysMessageResource = Action2SysMessage[action];

                            if (sysMessageResource != TicketSysMessageResourceEnum.Empty)
                            {
                                ticketService.InsertSysMessage(ticket, sysMessageResource, isUserSolver, userFullName, userUserProviderKey, solverFullName,
                                    solverUserProviderKey);
                            }
                        }
                        else
                        {
                            ticketService.InsertSysMessage(ticket, TicketSysMessageResourceEnum.Undefined, isUserSolver, userFullName, userUserProviderKey, solverFullName,
                                solverUserProviderKey);
                        }
                    }

                    // Action2Notification is deliberately sparser than Action2SysMessage. Actions
                    // without an entry, such as ReleaseEscalatedIncident, TakeFromQueueIncident or
                    // the Change preparation and implementation steps, send no notification.
                    if (Action2Notification.ContainsKey(action))
                    {
                        NotificationCore.AddNotifications(Action2Notification[action], ticket, userProviderKey, 
                            automaticTicketAssignment, automationEvent, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
                    }
                }

                // Changes are saved before any chained DoAction call below. Each nested call
                // reloads the ticket with GetTicket and builds its available steps from the state
                // stored here. If the save moved after the chaining, the nested call would still
                // see the old state and report that the action is not available.
                unitOfWork.SaveChanges();

                // alreadyDone suppresses the state and escalation logs, the SLA refresh, the task
                // templates, the change event and the automation events for this outer call. The
                // chained DoAction runs that tail itself once it reaches its own final state, so
                // the tail runs once, for the last state reached.
                var alreadyDone = false;
                switch(action)
                {
                    case TicketActionEnum.AssignIncident:
                    case TicketActionEnum.AssignIncidentAutomatically:
                    case TicketActionEnum.AssignIncidentByAutomationEvent:
                        if (ticket.Service.WfDisableIncidentAssignedState)
                        {
                            // This auto-accepts when the service skips the Assigned state. It
                            // passes forceRight so the new solver's rights are not checked, and
                            // skipMode so no system message or notification is written for the
                            // hidden step. The chained call can chain again: if the Confirmed
                            // state is also disabled, AcceptIncidentAssignment goes on to
                            // StartSolvingIncident, so one assign can pass through three states.
                            DoAction(ticketId, userProviderKey, TicketActionEnum.AcceptIncidentAssignment, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.TakeFromQueueIncident:
                    case TicketActionEnum.AcceptIncidentAssignment:
                        if (ticket.Service.WfDisableIncidentConfirmedState)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.StartSolvingIncident, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.SupplyIncidentInformation:
                        // Information supplied by the solver, or any supply on a service without
                        // the Completed step, resumes work at once. The ticket then never rests in
                        // InformationSupplied.
                        if (ticket.Service.WfDisableIncidentCompletedState || userProviderKey == ticket.SolverKey)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.ResumeIncident, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.AcceptIncidentSolution:
                        // When the Accepted state is disabled, accepting a solution closes the
                        // ticket in the same request. CloseIncident may return a warning about
                        // unclosed subtickets, and that result is discarded here, so the ticket
                        // can remain in SolutionAccepted.
                        if (ticket.Service.WfDisableIncidentAcceptedState)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.CloseIncident, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.AssignServiceRequest:
                    case TicketActionEnum.AssignServiceRequestAutomatically:
                    case TicketActionEnum.AssignServiceRequestByAutomationEvent:
                        if (ticket.Service.WfDisableServiceRequestAssignedState)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.AcceptServiceRequestAssignment, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.TakeFromQueueServiceRequest:
                    case TicketActionEnum.AcceptServiceRequestAssignment:
                        if (ticket.Service.WfDisableServiceRequestConfirmedState)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.StartSolvingServiceRequest, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.SupplyServiceRequestInformation:
                        if (ticket.Service.WfDisableServiceRequestCompletedState || userProviderKey == ticket.SolverKey)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.ResumeServiceRequest, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.AcceptServiceRequestSolution:
                        if (ticket.Service.WfDisableServiceRequestAcceptedState)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.CloseServiceRequest, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.AssignChange:
                    case TicketActionEnum.TakeFromQueueChange:
                    case TicketActionEnum.AssignChangeByAutomationEvent:
                        if (ticket.Service.WfDisableChangeAssignedState)
                        {
                            // Standard changes, and services that disable the preparation action,
                            // go straight to implementation. This must match the rules in
                            // GetAvailablePartialSteps: StartChangePreparation is refused for
                            // Standard changes, and StartChangeImplementationDirectly only for
                            // non-Standard changes on services that keep preparation. forceRight
                            // bypasses those checks here, so choosing the wrong action would put
                            // the ticket on a path the user could not have chosen.
                            var nextAction = ticket.TicketSubType == TicketSubTypeEnum.Standard || ticket.Service.WfDisableChangeStartPreparationAction
                                ? TicketActionEnum.StartChangeImplementationDirectly
                                : TicketActionEnum.StartChangePreparation;
                            DoAction(ticketId, userProviderKey, nextAction, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.SubmitChangeForTesting:
                        if (ticket.Service.WfDisableChangeTestingState)
                        {
                            // When the Testing state is disabled, submitting for testing
                            // immediately passes the test. That records MarkedAsSolvedUTC, starts
                            // Completed approvals and finishes the solution SLAs inside the nested
                            // call.
                            DoAction(ticketId, userProviderKey, TicketActionEnum.PassChangeTest, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                }

                if (!alreadyDone)
                {
                    // These logs, the SLA refresh, the task templates and the automation events
                    // run only for the final state of a chain, using the state just saved.
                    ticketService.CreateTicketChangeStateLog(ticket);
                    ticketService.CreateTicketChangeStateEscalationLog(ticket);

                    slaService.RefreshActiveTicketSlas(ticket);

                    taskTemplateSetService.InitiateTasksFromTemplateSets(ticket);

                    ticketService.SendTicketHasChangedEvent(ticket.Id, TicketChangeEnum.NewState, null, ViewRuleFieldEnum.Workflow, userProviderKey);

                    // Automation events can trigger further actions, including the
                    // AssignByAutomationEvent actions, so they run last, after the ticket is saved
                    // and logged.
                    AutomationEventActionCore.CheckAndRunAutomationEvents(ticket, AutomationEventSourceEnum.Action, actionInterfaceSource);
                }

                return new OperationMessage("OK", MessageType.Success);
            }

            return new OperationMessage(LocalizationRes.ActionIsNotAvailable, MessageType.Error);
        }

    }
}
