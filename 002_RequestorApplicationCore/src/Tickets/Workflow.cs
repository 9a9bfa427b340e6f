/*
 * Drives the ticket workflow as a table-driven state machine for untyped tickets, incidents,
 * service requests, problems and changes. PartialSteps lists the allowed transitions.
 * GetAvailablePartialSteps keeps the ones leaving the ticket's stored state and filters them by
 * per-action permission rules. DoAction runs an action only if that filter returns it. It applies
 * the action's side effects, sets the target state, writes the system message and notification,
 * and saves. It may then call itself with forceRight and skipMode to pass through states the
 * service disables; only the last call of such a chain writes the state-change logs, refreshes
 * SLAs and raises events.
 */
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
    /// <summary>
    /// Static class with no mutable state: the three lookup tables are read-only after type
    /// initialization, and every ticket, user and service is resolved fresh on each call.
    /// Concurrent callers therefore share only the tables. Any ordering between
    /// GetAvailablePartialSteps and DoAction comes from DoAction calling the former itself.
    /// </summary>
    public static class Workflow
    {
        /// <summary>
        /// Transition table. Each entry moves a ticket from CurrentState to TargetState when Action
        /// runs, and lookups always filter by CurrentState first. Within one state each action
        /// appears at most once, which the Single lookup in DoAction depends on. One action may
        /// still appear under several states; for example IncidentFinishFunctionEscalation is
        /// listed for Analyzed, Solved, Accepted and Rejected. Entries whose target equals their
        /// source, such as the escalation actions, leave TicketState alone and change only
        /// escalation fields. ExtraParameterIsNeeded and ConfirmationRecomended are not read in
        /// this file; they travel with each step returned by GetAvailablePartialSteps.
        /// </summary>
        private static readonly List<PartialStep> PartialSteps = new List<PartialStep>
        {
            #region Create

            new PartialStep { CurrentState = TicketStateEnum.TicketInQueue, Action = TicketActionEnum.TicketConvertToIncident, TargetState = TicketStateEnum.IncidentInQueue, ExtraParameterIsNeeded = true},
            new PartialStep { CurrentState = TicketStateEnum.TicketInQueue, Action = TicketActionEnum.TicketConvertToServiceRequest, TargetState = TicketStateEnum.ServiceRequestInQueue, ExtraParameterIsNeeded = true},
            new PartialStep { CurrentState = TicketStateEnum.TicketInQueue, Action = TicketActionEnum.TicketClose, TargetState = TicketStateEnum.TicketClosed, ConfirmationRecomended = true },

            #endregion
            #region Incident

            new PartialStep { CurrentState = TicketStateEnum.IncidentInQueue, Action = TicketActionEnum.IncidentTakeFromQueue, TargetState = TicketStateEnum.IncidentConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInQueue, Action = TicketActionEnum.IncidentAssign, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInQueue, Action = TicketActionEnum.IncidentAssignByATA, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentInQueue, Action = TicketActionEnum.IncidentAssignByAutomation, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentAssigned, Action = TicketActionEnum.IncidentConfirmAssigning, TargetState = TicketStateEnum.IncidentConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAssigned, Action = TicketActionEnum.IncidentRefuseAssigning, TargetState = TicketStateEnum.IncidentRefusedAssigning, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentRefusedAssigning, Action = TicketActionEnum.IncidentAssignOther, TargetState = TicketStateEnum.IncidentAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentConfirmed, Action = TicketActionEnum.IncidentAnalyze, TargetState = TicketStateEnum.IncidentAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentConfirmed, Action = TicketActionEnum.IncidentCloseFromConfirmed, TargetState = TicketStateEnum.IncidentClosed, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentAnalyzed, Action = TicketActionEnum.IncidentSuspend, TargetState = TicketStateEnum.IncidentSuspended },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAnalyzed, Action = TicketActionEnum.IncidentFinishSolution, TargetState = TicketStateEnum.IncidentSolved },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAnalyzed, Action = TicketActionEnum.IncidentFinishSolutionAndClose, TargetState = TicketStateEnum.IncidentClosed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAnalyzed, Action = TicketActionEnum.IncidentPostpone, TargetState = TicketStateEnum.IncidentPostponed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentPostponed, Action = TicketActionEnum.IncidentCancelPostponement, TargetState = TicketStateEnum.IncidentAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentPostponed, Action = TicketActionEnum.IncidentCancelPostponementByAutomation, TargetState = TicketStateEnum.IncidentAnalyzed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentSuspended, Action = TicketActionEnum.IncidentComplete, TargetState = TicketStateEnum.IncidentCompleted },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSuspended, Action = TicketActionEnum.IncidentFinishSolutionFromSuspended, TargetState = TicketStateEnum.IncidentSolved },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSuspended, Action = TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended, TargetState = TicketStateEnum.IncidentClosed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentCompleted, Action = TicketActionEnum.IncidentConfirmCompletion, TargetState = TicketStateEnum.IncidentAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentCompleted, Action = TicketActionEnum.IncidentSuspendAgain, TargetState = TicketStateEnum.IncidentSuspended, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.IncidentAcceptSolution, TargetState = TicketStateEnum.IncidentAccepted },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.IncidentRefuseSolution, TargetState = TicketStateEnum.IncidentRejected, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.IncidentFinishSolutionCancel, TargetState = TicketStateEnum.IncidentAnalyzed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentRejected, Action = TicketActionEnum.IncidentAnalyzeAgain, TargetState = TicketStateEnum.IncidentAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAccepted, Action = TicketActionEnum.IncidentClose, TargetState = TicketStateEnum.IncidentClosed },

            new PartialStep { CurrentState = TicketStateEnum.IncidentClosed, Action = TicketActionEnum.IncidentReactivateToSolution, TargetState = TicketStateEnum.IncidentAnalyzed, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentClosed, Action = TicketActionEnum.IncidentReactivateToBeginning, TargetState = TicketStateEnum.IncidentInQueue, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.IncidentAnalyzed, Action = TicketActionEnum.IncidentFunctionEscalate, TargetState = TicketStateEnum.IncidentAnalyzed, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAnalyzed, Action = TicketActionEnum.IncidentFunctionEscalatedTakeFromQueue, TargetState = TicketStateEnum.IncidentAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAnalyzed, Action = TicketActionEnum.IncidentFinishFunctionEscalation, TargetState = TicketStateEnum.IncidentAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.IncidentSolved, Action = TicketActionEnum.IncidentFinishFunctionEscalation, TargetState = TicketStateEnum.IncidentSolved },
            new PartialStep { CurrentState = TicketStateEnum.IncidentAccepted, Action = TicketActionEnum.IncidentFinishFunctionEscalation, TargetState = TicketStateEnum.IncidentAccepted },
            new PartialStep { CurrentState = TicketStateEnum.IncidentRejected, Action = TicketActionEnum.IncidentFinishFunctionEscalation, TargetState = TicketStateEnum.IncidentRejected },

            #endregion
            #region Service request

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInQueue, Action = TicketActionEnum.ServiceRequestTakeFromQueue, TargetState = TicketStateEnum.ServiceRequestConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInQueue, Action = TicketActionEnum.ServiceRequestAssign, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInQueue, Action = TicketActionEnum.ServiceRequestAssignByATA, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestInQueue, Action = TicketActionEnum.ServiceRequestAssignByAutomation, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAssigned, Action = TicketActionEnum.ServiceRequestConfirmAssigning, TargetState = TicketStateEnum.ServiceRequestConfirmed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAssigned, Action = TicketActionEnum.ServiceRequestRefuseAssigning, TargetState = TicketStateEnum.ServiceRequestRefusedAssigning, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestRefusedAssigning, Action = TicketActionEnum.ServiceRequestAssignOther, TargetState = TicketStateEnum.ServiceRequestAssigned, ExtraParameterIsNeeded = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestConfirmed, Action = TicketActionEnum.ServiceRequestAnalyze, TargetState = TicketStateEnum.ServiceRequestAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestConfirmed, Action = TicketActionEnum.ServiceRequestCloseFromConfirmed, TargetState = TicketStateEnum.ServiceRequestClosed, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAnalyzed, Action = TicketActionEnum.ServiceRequestSuspend, TargetState = TicketStateEnum.ServiceRequestSuspended },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAnalyzed, Action = TicketActionEnum.ServiceRequestFinishSolution, TargetState = TicketStateEnum.ServiceRequestSolved },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAnalyzed, Action = TicketActionEnum.ServiceRequestFinishSolutionAndClose, TargetState = TicketStateEnum.ServiceRequestClosed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAnalyzed, Action = TicketActionEnum.ServiceRequestPostpone, TargetState = TicketStateEnum.ServiceRequestPostponed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestPostponed, Action = TicketActionEnum.ServiceRequestCancelPostponement, TargetState = TicketStateEnum.ServiceRequestAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestPostponed, Action = TicketActionEnum.ServiceRequestCancelPostponementByAutomation, TargetState = TicketStateEnum.ServiceRequestAnalyzed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSuspended, Action = TicketActionEnum.ServiceRequestComplete, TargetState = TicketStateEnum.ServiceRequestCompleted },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSuspended, Action = TicketActionEnum.ServiceRequestFinishSolutionFromSuspended, TargetState = TicketStateEnum.ServiceRequestSolved },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSuspended, Action = TicketActionEnum.ServiceRequestFinishSolutionAndCloseFromSuspended, TargetState = TicketStateEnum.ServiceRequestClosed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestCompleted, Action = TicketActionEnum.ServiceRequestConfirmCompletion, TargetState = TicketStateEnum.ServiceRequestAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestCompleted, Action = TicketActionEnum.ServiceRequestSuspendAgain, TargetState = TicketStateEnum.ServiceRequestSuspended, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.ServiceRequestAcceptSolution, TargetState = TicketStateEnum.ServiceRequestAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.ServiceRequestRefuseSolution, TargetState = TicketStateEnum.ServiceRequestRejected, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.ServiceRequestFinishSolutionCancel, TargetState = TicketStateEnum.ServiceRequestAnalyzed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestRejected, Action = TicketActionEnum.ServiceRequestAnalyzeAgain, TargetState = TicketStateEnum.ServiceRequestAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAccepted, Action = TicketActionEnum.ServiceRequestClose, TargetState = TicketStateEnum.ServiceRequestClosed },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestClosed, Action = TicketActionEnum.ServiceRequestReactivateToSolution, TargetState = TicketStateEnum.ServiceRequestAnalyzed, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestClosed, Action = TicketActionEnum.ServiceRequestReactivateToBeginning, TargetState = TicketStateEnum.ServiceRequestInQueue, ConfirmationRecomended = true },

            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAnalyzed, Action = TicketActionEnum.ServiceRequestFunctionEscalate, TargetState = TicketStateEnum.ServiceRequestAnalyzed, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAnalyzed, Action = TicketActionEnum.ServiceRequestFunctionEscalatedTakeFromQueue, TargetState = TicketStateEnum.ServiceRequestAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAnalyzed, Action = TicketActionEnum.ServiceRequestFinishFunctionEscalation, TargetState = TicketStateEnum.ServiceRequestAnalyzed },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestSolved, Action = TicketActionEnum.ServiceRequestFinishFunctionEscalation, TargetState = TicketStateEnum.ServiceRequestSolved },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestAccepted, Action = TicketActionEnum.ServiceRequestFinishFunctionEscalation, TargetState = TicketStateEnum.ServiceRequestAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ServiceRequestRejected, Action = TicketActionEnum.ServiceRequestFinishFunctionEscalation, TargetState = TicketStateEnum.ServiceRequestRejected },

            #endregion
            #region Problem

            new PartialStep { CurrentState = TicketStateEnum.ProblemRegistered, Action = TicketActionEnum.ProblemAssign, TargetState = TicketStateEnum.ProblemAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemRegistered, Action = TicketActionEnum.ProblemAssignByAutomation, TargetState = TicketStateEnum.ProblemAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemAssigned, Action = TicketActionEnum.ProblemInvestigate, TargetState = TicketStateEnum.ProblemInvestigated },
            new PartialStep { CurrentState = TicketStateEnum.ProblemPostponed, Action = TicketActionEnum.ProblemCancelPostponement, TargetState = TicketStateEnum.ProblemInvestigated },
            new PartialStep { CurrentState = TicketStateEnum.ProblemPostponed, Action = TicketActionEnum.ProblemCancelPostponementByAutomation, TargetState = TicketStateEnum.ProblemInvestigated },
            new PartialStep { CurrentState = TicketStateEnum.ProblemInvestigated, Action = TicketActionEnum.ProblemReasonFound, TargetState = TicketStateEnum.ProblemResolved },
            new PartialStep { CurrentState = TicketStateEnum.ProblemInvestigated, Action = TicketActionEnum.ProblemPostpone, TargetState = TicketStateEnum.ProblemPostponed },
            new PartialStep { CurrentState = TicketStateEnum.ProblemRejected, Action = TicketActionEnum.ProblemInvestigateAgain, TargetState = TicketStateEnum.ProblemInvestigated },
            new PartialStep { CurrentState = TicketStateEnum.ProblemResolved, Action = TicketActionEnum.ProblemAcceptReason, TargetState = TicketStateEnum.ProblemAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ProblemResolved, Action = TicketActionEnum.ProblemRefuseReason, TargetState = TicketStateEnum.ProblemRejected },
            new PartialStep { CurrentState = TicketStateEnum.ProblemAccepted, Action = TicketActionEnum.ProblemCreateRFC, TargetState = TicketStateEnum.ProblemChangePending, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemChangePending, Action = TicketActionEnum.ProblemFinishChangeManagement, TargetState = TicketStateEnum.ProblemClosed, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemAccepted, Action = TicketActionEnum.ProblemClose, TargetState = TicketStateEnum.ProblemClosed },
            new PartialStep { CurrentState = TicketStateEnum.ProblemClosed, Action = TicketActionEnum.ProblemReactivateToSolution, TargetState = TicketStateEnum.ProblemInvestigated, ConfirmationRecomended = true },
            new PartialStep { CurrentState = TicketStateEnum.ProblemClosed, Action = TicketActionEnum.ProblemReactivateToBeginning, TargetState = TicketStateEnum.ProblemRegistered, ConfirmationRecomended = true },

            #endregion
            #region Change

            new PartialStep { CurrentState = TicketStateEnum.ChangeRegistered, Action = TicketActionEnum.ChangeAssign, TargetState = TicketStateEnum.ChangeAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ChangeRegistered, Action = TicketActionEnum.ChangeAssignByAutomation, TargetState = TicketStateEnum.ChangeAssigned, ExtraParameterIsNeeded = true },
            new PartialStep { CurrentState = TicketStateEnum.ChangeRegistered, Action = TicketActionEnum.ChangeTakeFromQueue, TargetState = TicketStateEnum.ChangeAssigned },
            new PartialStep { CurrentState = TicketStateEnum.ChangeAssigned, Action = TicketActionEnum.ChangeStartPreparation, TargetState = TicketStateEnum.ChangePreparation },
            new PartialStep { CurrentState = TicketStateEnum.ChangePreparation, Action = TicketActionEnum.ChangeFinishPreparation, TargetState = TicketStateEnum.ChangePreparationDone },
            new PartialStep { CurrentState = TicketStateEnum.ChangePreparationDone, Action = TicketActionEnum.ChangeRejectPreparation, TargetState = TicketStateEnum.ChangePreparationRejected },
            new PartialStep { CurrentState = TicketStateEnum.ChangePreparationDone, Action = TicketActionEnum.ChangeAcceptPreparation, TargetState = TicketStateEnum.ChangePreparationAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ChangePreparationRejected, Action = TicketActionEnum.ChangeStartPreparationAgain, TargetState = TicketStateEnum.ChangePreparation },
            new PartialStep { CurrentState = TicketStateEnum.ChangePreparationAccepted, Action = TicketActionEnum.ChangeStartImplementation, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementation, Action = TicketActionEnum.ChangeFinishImplementation, TargetState = TicketStateEnum.ChangeTesting },
            new PartialStep { CurrentState = TicketStateEnum.ChangeTesting, Action = TicketActionEnum.ChangeRejectTest, TargetState = TicketStateEnum.ChangeTestFailed },
            new PartialStep { CurrentState = TicketStateEnum.ChangeTesting, Action = TicketActionEnum.ChangeAcceptTest, TargetState = TicketStateEnum.ChangeImplementationDone },
            new PartialStep { CurrentState = TicketStateEnum.ChangeTestFailed, Action = TicketActionEnum.ChangeStartImplementationAgainAfterTestFailed, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementationDone, Action = TicketActionEnum.ChangeRejectImplementation, TargetState = TicketStateEnum.ChangeImplementationRejected },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementationDone, Action = TicketActionEnum.ChangeAcceptImplementation, TargetState = TicketStateEnum.ChangeImplementationAccepted },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementationRejected, Action = TicketActionEnum.ChangeStartImplementationAgain, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementationAccepted, Action = TicketActionEnum.ChangeClose, TargetState = TicketStateEnum.ChangeClosed },
            new PartialStep { CurrentState = TicketStateEnum.ChangeAssigned, Action = TicketActionEnum.ChangeStartImplementationNoPreparation, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeImplementation, Action = TicketActionEnum.ChangeCloseNoApproval, TargetState = TicketStateEnum.ChangeClosed },
            new PartialStep { CurrentState = TicketStateEnum.ChangeClosed, Action = TicketActionEnum.ChangeReactivateToSolution, TargetState = TicketStateEnum.ChangeImplementation },
            new PartialStep { CurrentState = TicketStateEnum.ChangeClosed, Action = TicketActionEnum.ChangeReactivateToBeginning, TargetState = TicketStateEnum.ChangeRegistered },

            #endregion
        };

        /// <summary>
        /// Every action should have an entry here. Missing actions are logged as
        /// Action2SysMessage_ERROR, and Action2SysMessage_ERROR entries log nothing. Several actions
        /// share a message, for example IncidentAssignOther with IncidentAssign.
        /// </summary>
        private static readonly Dictionary<TicketActionEnum, TicketSysMessageResourceEnum> Action2SysMessage = new Dictionary<TicketActionEnum, TicketSysMessageResourceEnum>
        {
            { TicketActionEnum.TicketClose, TicketSysMessageResourceEnum.TicketClosed },
            { TicketActionEnum.TicketConvertToIncident, TicketSysMessageResourceEnum.Action2SysMessage_ERROR },
            { TicketActionEnum.TicketConvertToServiceRequest, TicketSysMessageResourceEnum.Action2SysMessage_ERROR },

            #region Incident

            { TicketActionEnum.IncidentAssign, TicketSysMessageResourceEnum.IncidentAssigned },
            { TicketActionEnum.IncidentAssignByATA, TicketSysMessageResourceEnum.IncidentAssignedByATA },
            { TicketActionEnum.IncidentAssignByAutomation, TicketSysMessageResourceEnum.IncidentAssignedByAutomation },
            { TicketActionEnum.IncidentRefuseAssigning, TicketSysMessageResourceEnum.IncidentRefusedAssigning },
            { TicketActionEnum.IncidentAssignOther, TicketSysMessageResourceEnum.IncidentAssigned },
            { TicketActionEnum.IncidentConfirmAssigning, TicketSysMessageResourceEnum.IncidentConfirmedAssigning },
            { TicketActionEnum.IncidentTakeFromQueue, TicketSysMessageResourceEnum.IncidentTakenFromQueue },
            { TicketActionEnum.IncidentAnalyze, TicketSysMessageResourceEnum.IncidentAnalyzed },
            { TicketActionEnum.IncidentSuspend, TicketSysMessageResourceEnum.IncidentSuspended },
            { TicketActionEnum.IncidentComplete, TicketSysMessageResourceEnum.IncidentCompleted },
            { TicketActionEnum.IncidentSuspendAgain, TicketSysMessageResourceEnum.IncidentSuspended },
            { TicketActionEnum.IncidentConfirmCompletion, TicketSysMessageResourceEnum.IncidentConfirmedCompletion },
            { TicketActionEnum.IncidentPostpone, TicketSysMessageResourceEnum.IncidentPostponed },
            { TicketActionEnum.IncidentCancelPostponement, TicketSysMessageResourceEnum.IncidentCanceledPostponement },
            { TicketActionEnum.IncidentCancelPostponementByAutomation, TicketSysMessageResourceEnum.IncidentCanceledPostponementByAutomation },
            { TicketActionEnum.IncidentFinishSolution, TicketSysMessageResourceEnum.IncidentFinishedSolution },
            { TicketActionEnum.IncidentFinishSolutionCancel, TicketSysMessageResourceEnum.IncidentAnalyzed },
            { TicketActionEnum.IncidentFinishSolutionFromSuspended, TicketSysMessageResourceEnum.IncidentFinishedSolution },
            { TicketActionEnum.IncidentRefuseSolution, TicketSysMessageResourceEnum.IncidentRefusedSolution },
            { TicketActionEnum.IncidentAnalyzeAgain, TicketSysMessageResourceEnum.IncidentAnalyzedAgain },
            { TicketActionEnum.IncidentAcceptSolution, TicketSysMessageResourceEnum.IncidentAcceptedSolution },
            { TicketActionEnum.IncidentClose, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.IncidentFinishSolutionAndClose, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.IncidentCloseFromConfirmed, TicketSysMessageResourceEnum.IncidentClosed },
            { TicketActionEnum.IncidentFunctionEscalate, TicketSysMessageResourceEnum.IncidentFunctionEscalated },
            { TicketActionEnum.IncidentFunctionEscalatedTakeFromQueue, TicketSysMessageResourceEnum.IncidentFunctionEscalatedTakenFromQueue },
            { TicketActionEnum.IncidentFinishFunctionEscalation, TicketSysMessageResourceEnum.IncidentFinishedFunctionEscalation },
            { TicketActionEnum.IncidentReactivateToSolution, TicketSysMessageResourceEnum.IncidentReactivated },
            { TicketActionEnum.IncidentReactivateToBeginning, TicketSysMessageResourceEnum.IncidentReactivated },

            #endregion
            #region Service request

            { TicketActionEnum.ServiceRequestAssign, TicketSysMessageResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.ServiceRequestAssignByATA, TicketSysMessageResourceEnum.ServiceRequestAssignedByATA },
            { TicketActionEnum.ServiceRequestAssignByAutomation, TicketSysMessageResourceEnum.ServiceRequestAssignedByAutomation },
            { TicketActionEnum.ServiceRequestRefuseAssigning, TicketSysMessageResourceEnum.ServiceRequestRefusedAssigning },
            { TicketActionEnum.ServiceRequestAssignOther, TicketSysMessageResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.ServiceRequestConfirmAssigning, TicketSysMessageResourceEnum.ServiceRequestConfirmedAssigning },
            { TicketActionEnum.ServiceRequestTakeFromQueue, TicketSysMessageResourceEnum.ServiceRequestTakenFromQueue },
            { TicketActionEnum.ServiceRequestAnalyze, TicketSysMessageResourceEnum.ServiceRequestAnalyzed },
            { TicketActionEnum.ServiceRequestSuspend, TicketSysMessageResourceEnum.ServiceRequestSuspended },
            { TicketActionEnum.ServiceRequestComplete, TicketSysMessageResourceEnum.ServiceRequestCompleted },
            { TicketActionEnum.ServiceRequestSuspendAgain, TicketSysMessageResourceEnum.ServiceRequestSuspended },
            { TicketActionEnum.ServiceRequestConfirmCompletion, TicketSysMessageResourceEnum.ServiceRequestConfirmedCompletion },
            { TicketActionEnum.ServiceRequestPostpone, TicketSysMessageResourceEnum.ServiceRequestPostponed },
            { TicketActionEnum.ServiceRequestCancelPostponement, TicketSysMessageResourceEnum.ServiceRequestCanceledPostponement },
            { TicketActionEnum.ServiceRequestCancelPostponementByAutomation, TicketSysMessageResourceEnum.ServiceRequestCanceledPostponementByAutomation },
            { TicketActionEnum.ServiceRequestFinishSolution, TicketSysMessageResourceEnum.ServiceRequestFinishedSolution },
            { TicketActionEnum.ServiceRequestFinishSolutionCancel, TicketSysMessageResourceEnum.ServiceRequestAnalyzed },
            { TicketActionEnum.ServiceRequestFinishSolutionFromSuspended, TicketSysMessageResourceEnum.ServiceRequestFinishedSolution },
            { TicketActionEnum.ServiceRequestRefuseSolution, TicketSysMessageResourceEnum.ServiceRequestRefusedSolution },
            { TicketActionEnum.ServiceRequestAnalyzeAgain, TicketSysMessageResourceEnum.ServiceRequestAnalyzedAgain },
            { TicketActionEnum.ServiceRequestAcceptSolution, TicketSysMessageResourceEnum.ServiceRequestAcceptedSolution },
            { TicketActionEnum.ServiceRequestClose, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.ServiceRequestFinishSolutionAndClose, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.ServiceRequestFinishSolutionAndCloseFromSuspended, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.ServiceRequestCloseFromConfirmed, TicketSysMessageResourceEnum.ServiceRequestClosed },
            { TicketActionEnum.ServiceRequestFunctionEscalate, TicketSysMessageResourceEnum.ServiceRequestFunctionEscalated },
            { TicketActionEnum.ServiceRequestFunctionEscalatedTakeFromQueue, TicketSysMessageResourceEnum.ServiceRequestFunctionEscalatedTakenFromQueue },
            { TicketActionEnum.ServiceRequestFinishFunctionEscalation, TicketSysMessageResourceEnum.ServiceRequestFinishedFunctionEscalation },
            { TicketActionEnum.ServiceRequestReactivateToSolution, TicketSysMessageResourceEnum.ServiceRequestReactivated },
            { TicketActionEnum.ServiceRequestReactivateToBeginning, TicketSysMessageResourceEnum.ServiceRequestReactivated },

            #endregion
            #region Problem

            { TicketActionEnum.ProblemAssign, TicketSysMessageResourceEnum.ProblemAssigned },
            { TicketActionEnum.ProblemAssignByAutomation, TicketSysMessageResourceEnum.ProblemAssignedByAutomation },
            { TicketActionEnum.ProblemInvestigate, TicketSysMessageResourceEnum.ProblemInvestigated },
            { TicketActionEnum.ProblemPostpone, TicketSysMessageResourceEnum.ProblemPostponed },
            { TicketActionEnum.ProblemCancelPostponement, TicketSysMessageResourceEnum.ProblemCanceledPostponement },
            { TicketActionEnum.ProblemCancelPostponementByAutomation, TicketSysMessageResourceEnum.ProblemCanceledPostponementByAutomation },
            { TicketActionEnum.ProblemReasonFound, TicketSysMessageResourceEnum.ProblemReasonFound },
            { TicketActionEnum.ProblemRefuseReason, TicketSysMessageResourceEnum.ProblemRefusedReason },
            { TicketActionEnum.ProblemInvestigateAgain, TicketSysMessageResourceEnum.ProblemInvestigatedAgain },
            { TicketActionEnum.ProblemAcceptReason, TicketSysMessageResourceEnum.ProblemAcceptedReason },
            { TicketActionEnum.ProblemCreateRFC, TicketSysMessageResourceEnum.ProblemCreatedRFC },
            { TicketActionEnum.ProblemFinishChangeManagement, TicketSysMessageResourceEnum.ProblemFinishedChangeManagement },
            { TicketActionEnum.ProblemClose, TicketSysMessageResourceEnum.ProblemClosed },
            { TicketActionEnum.ProblemReactivateToSolution, TicketSysMessageResourceEnum.ProblemReactivated },
            { TicketActionEnum.ProblemReactivateToBeginning, TicketSysMessageResourceEnum.ProblemReactivated },

            #endregion
            #region Change

            { TicketActionEnum.ChangeAssign, TicketSysMessageResourceEnum.ChangeAssigned },
            { TicketActionEnum.ChangeAssignByAutomation, TicketSysMessageResourceEnum.ChangeAssignedByAutomation },
            { TicketActionEnum.ChangeTakeFromQueue, TicketSysMessageResourceEnum.ChangeTakenFromQueue },
            { TicketActionEnum.ChangeStartPreparation, TicketSysMessageResourceEnum.ChangePreparationStarted },
            { TicketActionEnum.ChangeFinishPreparation, TicketSysMessageResourceEnum.ChangePreparationFinished },
            { TicketActionEnum.ChangeRejectPreparation, TicketSysMessageResourceEnum.ChangePreparationRejected },
            { TicketActionEnum.ChangeStartPreparationAgain, TicketSysMessageResourceEnum.ChangePreparationStartedAgain },
            { TicketActionEnum.ChangeAcceptPreparation, TicketSysMessageResourceEnum.ChangePreparationAccepted },
            { TicketActionEnum.ChangeStartImplementation, TicketSysMessageResourceEnum.ChangeImplementationStarted },
            { TicketActionEnum.ChangeStartImplementationNoPreparation, TicketSysMessageResourceEnum.ChangeImplementationStarted },
            { TicketActionEnum.ChangeFinishImplementation, TicketSysMessageResourceEnum.ChangeImplementationFinished },
            { TicketActionEnum.ChangeRejectTest, TicketSysMessageResourceEnum.ChangeTestRejected },
            { TicketActionEnum.ChangeStartImplementationAgainAfterTestFailed, TicketSysMessageResourceEnum.ChangeImplementationStartedAgain },
            { TicketActionEnum.ChangeAcceptTest, TicketSysMessageResourceEnum.ChangeTestAccepted },
            { TicketActionEnum.ChangeRejectImplementation, TicketSysMessageResourceEnum.ChangeImplementationRejected },
            { TicketActionEnum.ChangeStartImplementationAgain, TicketSysMessageResourceEnum.ChangeImplementationStartedAgain },
            { TicketActionEnum.ChangeAcceptImplementation, TicketSysMessageResourceEnum.ChangeImplementationAccepted },
            { TicketActionEnum.ChangeClose, TicketSysMessageResourceEnum.ChangeClosed },
            { TicketActionEnum.ChangeCloseNoApproval, TicketSysMessageResourceEnum.ChangeClosed },
            { TicketActionEnum.ChangeReactivateToSolution, TicketSysMessageResourceEnum.ChangeReactivated },
            { TicketActionEnum.ChangeReactivateToBeginning, TicketSysMessageResourceEnum.ChangeReactivated }

            #endregion
        };

        /// <summary>
        /// Maps an action to the notification DoAction raises after the state change. DoAction
        /// checks ContainsKey, so an action with no key sends no notification and raises no error.
        /// For example, TicketClose, the convert actions, IncidentTakeFromQueue,
        /// IncidentConfirmCompletion and ChangeStartPreparation are absent. Every close-type
        /// action, from any ticket family, maps to the shared TicketClosed notification. Chained
        /// calls made in skipMode consult this map only for the two Analyze actions.
        /// </summary>
        private static readonly Dictionary<TicketActionEnum, NotificationResourceEnum> Action2Notification = new Dictionary<TicketActionEnum, NotificationResourceEnum>
        {
            #region Incident

            { TicketActionEnum.IncidentAssign, NotificationResourceEnum.IncidentAssigned },
            { TicketActionEnum.IncidentAssignByATA, NotificationResourceEnum.IncidentAssignedByATA },
            { TicketActionEnum.IncidentAssignByAutomation, NotificationResourceEnum.IncidentAssignedByAutomation },
            { TicketActionEnum.IncidentRefuseAssigning, NotificationResourceEnum.IncidentRefusedAssigning },
            { TicketActionEnum.IncidentAssignOther, NotificationResourceEnum.IncidentAssigned },
            { TicketActionEnum.IncidentConfirmAssigning, NotificationResourceEnum.IncidentConfirmedAssigning },
            { TicketActionEnum.IncidentAnalyze, NotificationResourceEnum.IncidentAnalyzed },
            { TicketActionEnum.IncidentSuspend, NotificationResourceEnum.IncidentSuspended },
            { TicketActionEnum.IncidentComplete, NotificationResourceEnum.IncidentCompleted },
            { TicketActionEnum.IncidentSuspendAgain, NotificationResourceEnum.IncidentSuspended },
            { TicketActionEnum.IncidentPostpone, NotificationResourceEnum.IncidentPostponed },
            { TicketActionEnum.IncidentCancelPostponement, NotificationResourceEnum.IncidentCanceledPostponement },
            { TicketActionEnum.IncidentCancelPostponementByAutomation, NotificationResourceEnum.IncidentCanceledPostponementByAutomation },
            { TicketActionEnum.IncidentFinishSolution, NotificationResourceEnum.IncidentFinishedSolution },
            { TicketActionEnum.IncidentFinishSolutionAndClose, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.IncidentFinishSolutionFromSuspended, NotificationResourceEnum.IncidentFinishedSolution },
            { TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.IncidentCloseFromConfirmed, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.IncidentRefuseSolution, NotificationResourceEnum.IncidentRefusedSolution },
            { TicketActionEnum.IncidentAcceptSolution, NotificationResourceEnum.IncidentAcceptedSolution },
            { TicketActionEnum.IncidentFunctionEscalate, NotificationResourceEnum.IncidentFunctionEscalated },
            { TicketActionEnum.IncidentFunctionEscalatedTakeFromQueue, NotificationResourceEnum.IncidentFunctionEscalatedTakenFromQueue },
            { TicketActionEnum.IncidentReactivateToSolution, NotificationResourceEnum.IncidentReactivated },
            { TicketActionEnum.IncidentReactivateToBeginning, NotificationResourceEnum.IncidentReactivated },
            { TicketActionEnum.IncidentClose, NotificationResourceEnum.TicketClosed },

            #endregion
            #region Service request

            { TicketActionEnum.ServiceRequestAssign, NotificationResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.ServiceRequestAssignByATA, NotificationResourceEnum.ServiceRequestAssignedByATA },
            { TicketActionEnum.ServiceRequestAssignByAutomation, NotificationResourceEnum.ServiceRequestAssignedByAutomation },
            { TicketActionEnum.ServiceRequestRefuseAssigning, NotificationResourceEnum.ServiceRequestRefusedAssigning },
            { TicketActionEnum.ServiceRequestAssignOther, NotificationResourceEnum.ServiceRequestAssigned },
            { TicketActionEnum.ServiceRequestConfirmAssigning, NotificationResourceEnum.ServiceRequestConfirmedAssigning },
            { TicketActionEnum.ServiceRequestAnalyze, NotificationResourceEnum.ServiceRequestAnalyzed },
            { TicketActionEnum.ServiceRequestSuspend, NotificationResourceEnum.ServiceRequestSuspended },
            { TicketActionEnum.ServiceRequestComplete, NotificationResourceEnum.ServiceRequestCompleted },
            { TicketActionEnum.ServiceRequestSuspendAgain, NotificationResourceEnum.ServiceRequestSuspended },
            { TicketActionEnum.ServiceRequestPostpone, NotificationResourceEnum.ServiceRequestPostponed },
            { TicketActionEnum.ServiceRequestCancelPostponement, NotificationResourceEnum.ServiceRequestCanceledPostponement },
            { TicketActionEnum.ServiceRequestFinishSolution, NotificationResourceEnum.ServiceRequestFinishedSolution },
            { TicketActionEnum.ServiceRequestFinishSolutionAndClose, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.ServiceRequestFinishSolutionFromSuspended, NotificationResourceEnum.ServiceRequestFinishedSolution },
            { TicketActionEnum.ServiceRequestFinishSolutionAndCloseFromSuspended, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.ServiceRequestCloseFromConfirmed, NotificationResourceEnum.TicketClosed },
            { TicketActionEnum.ServiceRequestRefuseSolution, NotificationResourceEnum.ServiceRequestRefusedSolution },
            { TicketActionEnum.ServiceRequestAcceptSolution, NotificationResourceEnum.ServiceRequestAcceptedSolution },
            { TicketActionEnum.ServiceRequestFunctionEscalate, NotificationResourceEnum.ServiceRequestFunctionEscalated },
            { TicketActionEnum.ServiceRequestFunctionEscalatedTakeFromQueue, NotificationResourceEnum.ServiceRequestFunctionEscalatedTakenFromQueue },
            { TicketActionEnum.ServiceRequestReactivateToSolution, NotificationResourceEnum.ServiceRequestReactivated },
            { TicketActionEnum.ServiceRequestReactivateToBeginning, NotificationResourceEnum.ServiceRequestReactivated },
            { TicketActionEnum.ServiceRequestClose, NotificationResourceEnum.TicketClosed },

            #endregion
            #region Problem

            { TicketActionEnum.ProblemAssign, NotificationResourceEnum.ProblemAssigned },
            { TicketActionEnum.ProblemAssignByAutomation, NotificationResourceEnum.ProblemAssignedByAutomation },
            { TicketActionEnum.ProblemInvestigate, NotificationResourceEnum.ProblemInvestigated },
            { TicketActionEnum.ProblemPostpone, NotificationResourceEnum.ProblemPostponed },
            { TicketActionEnum.ProblemCancelPostponement, NotificationResourceEnum.ProblemCanceledPostponement },
            { TicketActionEnum.ProblemReasonFound, NotificationResourceEnum.ProblemReasonFound },
            { TicketActionEnum.ProblemRefuseReason, NotificationResourceEnum.ProblemRefusedReason },
            { TicketActionEnum.ProblemInvestigateAgain, NotificationResourceEnum.ProblemInvestigated },
            { TicketActionEnum.ProblemAcceptReason, NotificationResourceEnum.ProblemAcceptedReason },
            { TicketActionEnum.ProblemCreateRFC, NotificationResourceEnum.ProblemCreatedRFC },
            { TicketActionEnum.ProblemFinishChangeManagement, NotificationResourceEnum.ProblemFinishedChangeManagement },
            { TicketActionEnum.ProblemReactivateToSolution, NotificationResourceEnum.ProblemReactivated },
            { TicketActionEnum.ProblemReactivateToBeginning, NotificationResourceEnum.ProblemReactivated },
            { TicketActionEnum.ProblemClose, NotificationResourceEnum.TicketClosed },

            #endregion
            #region Change

            { TicketActionEnum.ChangeAssign, NotificationResourceEnum.ChangeAssigned },
            { TicketActionEnum.ChangeAssignByAutomation, NotificationResourceEnum.ChangeAssignedByAutomation },
            { TicketActionEnum.ChangeFinishPreparation, NotificationResourceEnum.ChangePreparationFinished },
            { TicketActionEnum.ChangeRejectPreparation, NotificationResourceEnum.ChangePreparationRejected },
            { TicketActionEnum.ChangeAcceptPreparation, NotificationResourceEnum.ChangePreparationAccepted },
            { TicketActionEnum.ChangeFinishImplementation, NotificationResourceEnum.ChangeImplementationFinished },
            { TicketActionEnum.ChangeRejectImplementation, NotificationResourceEnum.ChangeImplementationRejected },
            { TicketActionEnum.ChangeAcceptImplementation, NotificationResourceEnum.ChangeImplementationAccepted },
            { TicketActionEnum.ChangeReactivateToSolution, NotificationResourceEnum.ChangeReactivated },
            { TicketActionEnum.ChangeReactivateToBeginning, NotificationResourceEnum.ChangeReactivated },
            { TicketActionEnum.ChangeClose, NotificationResourceEnum.TicketClosed },

            #endregion
        };

        /// <summary>
        /// Returns true only for the listed actions: the finish-solution and close actions of
        /// incidents and service requests, ProblemReasonFound and ProblemClose, and
        /// ChangeFinishImplementation, ChangeClose and ChangeCloseNoApproval. Every other action,
        /// including the reactivation and escalation actions, gives false. Nothing in this file
        /// calls it; its answer depends only on the action, never on a ticket.
        /// </summary>
        public static bool IsCloseToBeResolvedOrClosed(TicketActionEnum ticketAction)
        {
            // The set is rebuilt on every call, and Any compares each element in turn rather than
            // using hashing. The result is the same as a Contains lookup on the set: true exactly
            // when ticketAction equals one of the listed values.
            return (
                new HashSet<TicketActionEnum>()
                {
                    #region Incident

                    TicketActionEnum.IncidentFinishSolution,
                    TicketActionEnum.IncidentFinishSolutionAndClose,
                    TicketActionEnum.IncidentFinishSolutionFromSuspended,
                    TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended,
                    TicketActionEnum.IncidentClose,
                    TicketActionEnum.IncidentCloseFromConfirmed,

                    #endregion
                    #region Service request

                    TicketActionEnum.ServiceRequestFinishSolution,
                    TicketActionEnum.ServiceRequestFinishSolutionFromSuspended,
                    TicketActionEnum.ServiceRequestFinishSolutionAndCloseFromSuspended,
                    TicketActionEnum.ServiceRequestClose,
                    TicketActionEnum.ServiceRequestCloseFromConfirmed,
                    TicketActionEnum.ServiceRequestFinishSolutionAndClose,

                    #endregion
                    #region Problem

                    TicketActionEnum.ProblemReasonFound,
                    TicketActionEnum.ProblemClose,

                    #endregion
                    #region Change

                    TicketActionEnum.ChangeFinishImplementation,
                    TicketActionEnum.ChangeClose,
                    TicketActionEnum.ChangeCloseNoApproval

                    #endregion

                }).Any(x => x == ticketAction);
        }

        /// <summary>
        /// Decides whether a closed ticket is still inside the service's reactivation window. The
        /// two early returns give zero the meaning "no limit" and treat a ticket with no close time
        /// as outside any limited window. Both reactivation cases for incidents and service
        /// requests call this after checking that reactivation is allowed at all.
        /// </summary>
        private static bool IsWithinReactivationPeriod(DateTime? closedUtc, int allowedMinutes)
        {
            // Zero minutes means unlimited, so this wins even when closedUtc is null.
            if (allowedMinutes == 0)
                return true;
            // With a real limit but no recorded close time there is nothing to measure from, so
            // reactivation is refused.
            if (!closedUtc.HasValue)
                return false;

            // The TimeSpan constructor accepts minutes above 59, so 1440 becomes one day. Example:
            // with 60 allowed minutes, a ticket closed 45 minutes ago gives 45 ≤ 60 and returns
            // true; one closed 61 minutes ago returns false. A negative limit gives a negative
            // span, which a past close time never fits under.
            return DateTime.UtcNow - closedUtc.Value <= new TimeSpan(0, allowedMinutes, 0);
        }

        /// <summary>
        /// Returns the steps the user may take now on the ticket. It loads the ticket and the
        /// acting user. It walks only the PartialSteps leaving the ticket's current state and adds
        /// each step whose per-action rule passes. Finally it drops a ToBeginning reactivation
        /// whenever the matching ToSolution one also passed. With forceRight every step of the
        /// current state is returned unfiltered; DoAction passes this flag through for its chained
        /// calls. The returned list is a new list, though its elements are the shared PartialStep
        /// instances from the table.
        /// </summary>
        public static List<PartialStep> GetAvailablePartialSteps(int ticketId, string userProviderKey, bool forceRight = false)
        {
            // The ticket is loaded here independently of the copy DoAction loads. The state seen
            // here decides which steps are candidates.
            var ticket = IoCWorker.Resolve<ITicketService>().GetTicket(ticketId);
            IoCWorker.Resolve<IServiceService>();
            var approvalService = IoCWorker.Resolve<IApprovalService>();
            // Supplies CanManageOthersTickets. Several rules below use it so that a user allowed
            // to manage the submitter's tickets within the ticket's customer gets the same options
            // as the submitter.
            var customerService = IoCWorker.Resolve<ICustomerService>();

            List<PartialStep> availableList = new List<PartialStep>();
            // The acting user is looked up by key. Only the IsOperator checks read it, and with
            // forceRight none of them run.
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // Only transitions leaving the ticket's present state are candidates, so an action
            // listed for another state can never appear. Example: an incident in IncidentSolved
            // can get IncidentAcceptSolution, IncidentRefuseSolution, IncidentFinishSolutionCancel
            // or IncidentFinishFunctionEscalation, and nothing else.
            foreach (var ps in PartialSteps.Where(x => x.CurrentState == ticket.TicketState))
            {
                // With forceRight the permission switch and the reactivation pruning below are
                // both skipped. This includes actions that have no case in the switch at all.
                if (forceRight)
                {
                    availableList.Add(ps);
                    continue;
                }

                // Inside this switch, continue drops the current step and moves to the next
                // candidate, while break ends the switch after the step has been added. An action
                // with no case falls out of the switch unadded. That holds for the ATA and
                // automation assignment actions and the CancelPostponementByAutomation actions, so
                // they are returned only under forceRight.
                switch (ps.Action)
                {
                    #region Create

                    // Converting an untyped ticket to an incident is for operators only. If the
                    // ticket already has a service, that service must also have incident
                    // management enabled in its TicketTypeParams. A ticket with no service lets
                    // any operator convert it.
                    case TicketActionEnum.TicketConvertToIncident:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.Service != null)
                        {
                            if (!ticket.Service.TicketTypeParams.Any(x => x.EnableManagement && x.TicketType == TicketTypeEnum.Incident))
                                continue;
                        }
                        availableList.Add(ps);
                        break;

                    // Same rule as the incident conversion, checked against the ServiceRequest
                    // entry of the service's TicketTypeParams.
                    case TicketActionEnum.TicketConvertToServiceRequest:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.Service != null)
                        {
                            if (!ticket.Service.TicketTypeParams.Any(x => x.EnableManagement && x.TicketType == TicketTypeEnum.ServiceRequest))
                                continue;
                        }
                        availableList.Add(ps);
                        break;

                    // An untyped ticket may be closed by any operator, by its submitter, or by a
                    // user whom CanManageOthersTickets allows to act for the submitter in the
                    // ticket's customer.
                    case TicketActionEnum.TicketClose:
                        if (!(user.IsOperator || ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId)))
                            continue;
                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Incident

                    // Taking an incident from the queue needs a service. That service must have an
                    // Incident TicketTypeParams entry that does not disable the action. The user
                    // must be an operator, and ServiceCore.IsServiceOperator must accept the user
                    // with the argument 1; the escalated take-from-queue passes 2 instead.
                    case TicketActionEnum.IncidentTakeFromQueue:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Incident && !x.WfDisableTakeFromQueueAction) || !user.IsOperator)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.Incident, 1))
                            continue;
                        // When the service disables IncidentConfirmed, taking the ticket makes
                        // DoAction chain straight into IncidentAnalyze under forceRight. That
                        // chained call skips the approval check IncidentAnalyze has below, so the
                        // check is made here instead.
                        if (ticket.Service.WfDisableIncidentConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Assigning, or reassigning after a refusal, is reserved for users listed as
                    // incident managers of the ticket's service.
                    case TicketActionEnum.IncidentAssign:
                    case TicketActionEnum.IncidentAssignOther:
                        if (ticket.Service == null)
                            continue;
                        if (!(ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey)))
                            continue;
                        // The same guard as for taking from the queue. With IncidentConfirmed
                        // disabled, an assignment can chain on into IncidentAnalyze without that
                        // action's own approval check.
                        if (ticket.Service.WfDisableIncidentConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Only the current solver can accept or refuse the assignment, or close the
                    // incident straight from IncidentConfirmed. A ticket without a solver offers
                    // these to nobody.
                    case TicketActionEnum.IncidentRefuseAssigning:
                    case TicketActionEnum.IncidentConfirmAssigning:
                    case TicketActionEnum.IncidentCloseFromConfirmed:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // Starting analysis needs the solver. It is also blocked while Beginning-phase
                    // approvals are active or were declined, so a declined approval keeps the
                    // incident out of analysis.
                    case TicketActionEnum.IncidentAnalyze:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // The solver may always take these actions. The user recorded as the 2nd-line
                    // escalation target may take them too, but only when the service exists and
                    // sets IncidentSpecialistCanControlWorkflow. With no service only the solver
                    // qualifies.
                    case TicketActionEnum.IncidentSuspend:
                    case TicketActionEnum.IncidentSuspendAgain:
                    case TicketActionEnum.IncidentConfirmCompletion:
                    case TicketActionEnum.IncidentAnalyzeAgain:
                    case TicketActionEnum.IncidentClose:
                    case TicketActionEnum.IncidentFinishSolutionCancel:
                    case TicketActionEnum.IncidentCancelPostponement:
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Same solver-or-specialist rule, but the service is mandatory and can switch
                    // postponing off entirely with WfDisableIncidentPostponeAction.
                    case TicketActionEnum.IncidentPostpone:
                        if (ticket.Service == null || ticket.Service.WfDisableIncidentPostponeAction || (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || !ticket.Service.IncidentSpecialistCanControlWorkflow)))
                            continue;

                        availableList.Add(ps);
                        break;

                    case TicketActionEnum.IncidentFinishSolution:
                    case TicketActionEnum.IncidentFinishSolutionFromSuspended:
                        // The submitter's account is needed to tell whether the submitter is an
                        // operator. A missing account or service hides the Solve actions.
                        MembershipUserR ur1 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        // Without a service, or when the submitter's account cannot be found,
                        // neither Solve action is offered; the and-close pair below is then the
                        // only way to finish.
                        if (ur1 == null || ticket.Service == null)
                            continue;
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                            continue;
                        // Solve is hidden when the service disables it. It is also hidden for an
                        // email ticket whose mailbox is missing or shields the requestor, when the
                        // submitter is not an operator and ShoudBeApproved reports no Resolution
                        // approval. A required Resolution approval therefore keeps Solve available
                        // even for a shielded submitter.
                        if (ticket.Service.WfDisableIncidentFinishSolutionAction || (ticket.EmailBehavior && ((ticket.ServiceMailbox == null || ticket.ServiceMailbox.ShieldTheRequestor) && !ur1.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution))))
                            continue;
                        // The portal-wide ShieldTheRequestor setting hides Solve in the same way
                        // for portal tickets whose submitter is not an operator.
                        if (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur1.IsOperator)
                            continue;
                        availableList.Add(ps);
                        break;

                    // The and-close variants are offered exactly where Solve is not. Example: an
                    // email ticket with no mailbox, a non-operator submitter and no required
                    // approval hides Solve above but passes here. The same holds when the service
                    // disables finishing, or the submitter account is missing. The
                    // solver-or-specialist rule and the need for a service still apply.
                    case TicketActionEnum.IncidentFinishSolutionAndClose:
                    case TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended:

                        MembershipUserR ur2 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        // Read as: drop the step if there is no service, or the user is not solver
                        // or permitted specialist, or every condition under which Solve would be
                        // shown holds. The last clause is the exact negation of the Solve
                        // conditions.
                        if (ticket.Service == null || (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                            || (!ticket.Service.WfDisableIncidentFinishSolutionAction 
                                && ur2 != null 
                                    && !(ticket.EmailBehavior && (ticket.ServiceMailbox == null || ticket.ServiceMailbox.ShieldTheRequestor) && !ur2.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution)) 
                                        && !(ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur2.IsOperator)))
                            continue;
                        availableList.Add(ps);
                        break;

                    // Only the solver can escalate, and only if the service enables incident
                    // escalation.
                    case TicketActionEnum.IncidentFunctionEscalate:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (ticket.Service == null || !ticket.Service.IncidentEnableEscalation)
                            continue;
                        // A ticket can be escalated again only when it is not escalated or has
                        // been released (EscalationFinished).
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.NotEscalated && ticket.TicketEscalationState != TicketEscalationStateEnum.EscalationFinished)
                            continue;

                        availableList.Add(ps);
                        break;

                    // Taking an escalated incident needs an operator and an escalation still
                    // InQueue, meaning escalated with no named recipient. It also needs a service
                    // whose operator check passes with the argument 2.
                    case TicketActionEnum.IncidentFunctionEscalatedTakeFromQueue:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.InQueue)
                            continue;
                        if (ticket.Service == null)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.Incident, 2))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Ending an escalation is for operators, and only while the escalation is
                    // InQueue or InSolution. The operator must also be the escalation target, the
                    // solver, or an incident manager of the service. Because the step is listed
                    // under four states, it can be offered in Analyzed, Solved, Accepted or
                    // Rejected.
                    case TicketActionEnum.IncidentFinishFunctionEscalation:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.InQueue && ticket.TicketEscalationState != TicketEscalationStateEnum.InSolution)
                            continue;
                        // Only the manager test reads ticket.Service here; it is reached only when
                        // the user is neither the escalation target nor the solver.
                        if (ticket.Escalated2ndLineSupportKey != userProviderKey && ticket.SolverKey != userProviderKey && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    // The submitter, or a user acting for them, gets Complete directly when the
                    // ticket has a service that does not mark completion by the submitter's
                    // message. Otherwise the solver-or-specialist rule decides. When the solver is
                    // the one completing, DoAction immediately chains IncidentConfirmCompletion,
                    // so the ticket returns to IncidentAnalyzed in a single call.
                    case TicketActionEnum.IncidentComplete:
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

                    // Accepting or refusing a solution belongs to the submitter or someone acting
                    // for them. Another user may do it only when the submitter is treated as
                    // shielded, and that user must also pass the solver-or-specialist rule.
                    case TicketActionEnum.IncidentRefuseSolution:
                    case TicketActionEnum.IncidentAcceptSolution:
                        if (ticket.SubmitterKey != userProviderKey && !customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                        {
                            // The submitter counts as shielded when an existing mailbox shields
                            // the requestor, when a portal ticket falls under the portal-wide
                            // shield, or when an operator entered the ticket in person, by email
                            // or by phone. Here a missing mailbox does not count as shielding.
                            var submitterIsShielded = (ticket.EmailBehavior && ticket.ServiceMailbox != null && ticket.ServiceMailbox.ShieldTheRequestor)
                                || (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor)
                                || ticket.TicketSource == TicketSourceEnum.OperatorPersonally
                                || ticket.TicketSource == TicketSourceEnum.OperatorEmail
                                || ticket.TicketSource == TicketSourceEnum.OperatorPhoneCall;
                            if (!submitterIsShielded)
                                continue;
                            if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.IncidentSpecialistCanControlWorkflow))
                                continue;
                        }
                        // Unlike the Beginning-phase checks, only active Resolution approvals
                        // block here; a declined one does not. Those approvals are started when a
                        // Solve action marks the ticket solved.
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Reactivating to the beginning needs reactivation allowed on the service and
                    // the close time within AllowReactivateIncidentsMinutes. Three routes follow;
                    // the first that matches adds the step.
                    case TicketActionEnum.IncidentReactivateToBeginning:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateIncidents)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateIncidentsMinutes))
                            continue;

                        // First route: the submitter, or a delegate, who is neither solver nor
                        // incident manager, and whose service sets submitter reactivation to
                        // ToBeginning.
                        if ((ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterIncidents == TicketReactivationTypeEnum.ToBeginning)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // Second route: the solver, a permitted specialist or an incident manager,
                        // while Beginning approvals are active or declined. ToSolution requires
                        // the opposite, so staff get exactly one of the two reactivations
                        // depending on those approvals.
                        if ((ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.IncidentSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // Third route: a ticket with no solver can only be reactivated to the
                        // beginning, and only by an incident manager.
                        if (ticket.SolverKey != null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Reactivating to the solution has the same service and time-window gates.
                    // Staff with a solver present get it when no Beginning approvals are active or
                    // declined. Otherwise it is offered only to a submitter or delegate who is not
                    // the solver and not a manager, when the service sets submitter reactivation
                    // to ToSolution.
                    case TicketActionEnum.IncidentReactivateToSolution:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateIncidents)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateIncidentsMinutes))
                            continue;

                        if (ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.IncidentSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // A submitter can reactivate to the solution only if a solver exists and
                        // is another user, because the ticket returns to analysis with that solver
                        // still assigned.
                        if (!(ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            || ticket.SolverKey == null || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Incident && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterIncidents != TicketReactivationTypeEnum.ToSolution)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Service request

                    // Mirrors IncidentTakeFromQueue using the ServiceRequest TicketTypeParams
                    // entry, service-operator check with 1, and
                    // WfDisableServiceRequestConfirmedState for the approval guard.
                    case TicketActionEnum.ServiceRequestTakeFromQueue:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && !x.WfDisableTakeFromQueueAction) || !user.IsOperator)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.ServiceRequest, 1))
                            continue;
                        if (ticket.Service.WfDisableServiceRequestConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Mirrors the incident assignment rule with service request managers. The
                    // approval guard covers a chain into ServiceRequestAnalyze when the confirmed
                    // state is disabled.
                    case TicketActionEnum.ServiceRequestAssign:
                    case TicketActionEnum.ServiceRequestAssignOther:
                        if (ticket.Service == null)
                            continue;
                        if (!(ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey)))
                            continue;
                        if (ticket.Service.WfDisableServiceRequestConfirmedState && approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // The solver starts analysis, blocked by active or declined Beginning
                    // approvals, as for incidents.
                    case TicketActionEnum.ServiceRequestAnalyze:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Only the current solver can confirm or refuse the assignment, or close from
                    // ServiceRequestConfirmed.
                    case TicketActionEnum.ServiceRequestRefuseAssigning:
                    case TicketActionEnum.ServiceRequestConfirmAssigning:
                    case TicketActionEnum.ServiceRequestCloseFromConfirmed:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // The solver, or the 2nd-line escalation target when the service sets
                    // ServiceRequestSpecialistCanControlWorkflow.
                    case TicketActionEnum.ServiceRequestSuspend:
                    case TicketActionEnum.ServiceRequestSuspendAgain:
                    case TicketActionEnum.ServiceRequestConfirmCompletion:
                    case TicketActionEnum.ServiceRequestCancelPostponement:
                    case TicketActionEnum.ServiceRequestAnalyzeAgain:
                    case TicketActionEnum.ServiceRequestClose:
                    case TicketActionEnum.ServiceRequestFinishSolutionCancel:
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Postponing needs a service that does not set
                    // WfDisableServiceRequestPostponeAction, plus the solver-or-specialist rule.
                    case TicketActionEnum.ServiceRequestPostpone:
                        if (ticket.Service == null || ticket.Service.WfDisableServiceRequestPostponeAction || (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow)))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Same conditions as the incident Solve actions, using the service request
                    // flags. A missing submitter account or service hides these steps.
                    case TicketActionEnum.ServiceRequestFinishSolution:
                    case TicketActionEnum.ServiceRequestFinishSolutionFromSuspended:
                        MembershipUserR ur3 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        if (ur3 == null || ticket.Service == null)
                            continue;
                        if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                            continue;
                        if (ticket.Service.WfDisableServiceRequestFinishSolutionAction || (ticket.EmailBehavior && ((ticket.ServiceMailbox == null || ticket.ServiceMailbox.ShieldTheRequestor) && !ur3.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution))))
                            continue;
                        if (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur3.IsOperator)
                            continue;
                        availableList.Add(ps);
                        break;

                    // Offered exactly where the service request Solve actions are hidden for
                    // finishing or shielding reasons. The solver-or-specialist rule still applies.
                    case TicketActionEnum.ServiceRequestFinishSolutionAndClose:
                    case TicketActionEnum.ServiceRequestFinishSolutionAndCloseFromSuspended:

                        MembershipUserR ur4 = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                        if (ticket.Service == null
                            || (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                            || (!ticket.Service.WfDisableServiceRequestFinishSolutionAction
                                && ur4 != null
                                    && !(ticket.EmailBehavior && (ticket.ServiceMailbox == null || ticket.ServiceMailbox.ShieldTheRequestor) && !ur4.IsOperator && !approvalService.ShoudBeApproved(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution))
                                        && !(ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor && !ur4.IsOperator)))
                            continue;
                        availableList.Add(ps);
                        break;

                    // Solver only, with escalation enabled for service requests. A ticket already
                    // escalated and not yet released cannot be escalated again.
                    case TicketActionEnum.ServiceRequestFunctionEscalate:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (ticket.Service == null || !ticket.Service.ServiceRequestEnableEscalation)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.NotEscalated && ticket.TicketEscalationState != TicketEscalationStateEnum.EscalationFinished)
                            continue;

                        availableList.Add(ps);
                        break;

                    // An operator takes an escalation that is still InQueue, after passing the
                    // service-operator check with 2.
                    case TicketActionEnum.ServiceRequestFunctionEscalatedTakeFromQueue:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.InQueue)
                            continue;
                        if (ticket.Service == null)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.ServiceRequest, 2))
                            continue;

                        availableList.Add(ps);
                        break;

                    // An operator ends an InQueue or InSolution escalation if they are the
                    // escalation target, the solver or a service request manager.
                    case TicketActionEnum.ServiceRequestFinishFunctionEscalation:
                        if (!user.IsOperator)
                            continue;
                        if (ticket.TicketEscalationState != TicketEscalationStateEnum.InQueue && ticket.TicketEscalationState != TicketEscalationStateEnum.InSolution)
                            continue;
                        if (ticket.Escalated2ndLineSupportKey != userProviderKey && ticket.SolverKey != userProviderKey && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    // The submitter or a delegate completes directly unless the service has
                    // completion done by the submitter's message. Otherwise the
                    // solver-or-specialist rule applies. A completion by the solver is confirmed
                    // at once by DoAction.
                    case TicketActionEnum.ServiceRequestComplete:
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

                    // Same submitter-or-shielded rule as for incidents. Only active Resolution
                    // approvals block it.
                    case TicketActionEnum.ServiceRequestRefuseSolution:
                    case TicketActionEnum.ServiceRequestAcceptSolution:
                        if (ticket.SubmitterKey != userProviderKey && !customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                        {
                            var submitterIsShielded = (ticket.EmailBehavior && ticket.ServiceMailbox != null && ticket.ServiceMailbox.ShieldTheRequestor)
                                || (ticket.TicketSource == TicketSourceEnum.Portal && CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor)
                                || ticket.TicketSource == TicketSourceEnum.OperatorPersonally
                                || ticket.TicketSource == TicketSourceEnum.OperatorEmail
                                || ticket.TicketSource == TicketSourceEnum.OperatorPhoneCall;
                            if (!submitterIsShielded)
                                continue;
                            if (ticket.SolverKey != userProviderKey && (ticket.Escalated2ndLineSupportKey != userProviderKey || ticket.Service == null || !ticket.Service.ServiceRequestSpecialistCanControlWorkflow))
                                continue;
                        }
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Mirrors IncidentReactivateToBeginning with AllowReactivateServiceRequests,
                    // its minute limit, service request managers and
                    // ReactivationTypeBySubmitterServiceRequests.
                    case TicketActionEnum.ServiceRequestReactivateToBeginning:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateServiceRequests)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateServiceRequestsMinutes))
                            continue;

                        if ((ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterServiceRequests == TicketReactivationTypeEnum.ToBeginning)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if ((ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.ServiceRequestSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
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

                    // Mirrors IncidentReactivateToSolution with the service request settings.
                    // Staff get it when no Beginning approvals are active or declined; a submitter
                    // gets it only when another user is solver.
                    case TicketActionEnum.ServiceRequestReactivateToSolution:
                        if (ticket.Service == null || !ticket.Service.AllowReactivateServiceRequests)
                            continue;
                        if (!IsWithinReactivationPeriod(ticket.ClosedUTC, ticket.Service.AllowReactivateServiceRequestsMinutes))
                            continue;

                        if (ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey
                                || (ticket.Escalated2ndLineSupportKey == userProviderKey && ticket.Service.ServiceRequestSpecialistCanControlWorkflow)
                                || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (!(ticket.SubmitterKey == userProviderKey || customerService.CanManageOthersTickets(userProviderKey, ticket.SubmitterKey, ticket.CustomerId))
                            || ticket.SolverKey == null || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.ServiceRequest && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterServiceRequests != TicketReactivationTypeEnum.ToSolution)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Problem

                    // Assigning a problem needs a problem manager of the service. Only active
                    // Beginning approvals block it, unlike ProblemInvestigate, which is also
                    // blocked by declined ones.
                    case TicketActionEnum.ProblemAssign:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Accepting or refusing the found reason is for problem managers, blocked
                    // while Resolution approvals started by ProblemReasonFound are active.
                    case TicketActionEnum.ProblemRefuseReason:
                    case TicketActionEnum.ProblemAcceptReason:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution))
                            continue;

                        availableList.Add(ps);
                        break;

                    // The solver starts the investigation unless Beginning approvals are active or
                    // declined.
                    case TicketActionEnum.ProblemInvestigate:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        if (approvalService.ExistActiveOrDeclinedTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // These steps need only that the user is the solver.
                    case TicketActionEnum.ProblemPostpone:
                    case TicketActionEnum.ProblemCancelPostponement:
                    case TicketActionEnum.ProblemReasonFound:
                    case TicketActionEnum.ProblemInvestigateAgain:
                    case TicketActionEnum.ProblemClose:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // Creating or finishing the change request is open to the solver or to any
                    // problem manager of the service.
                    case TicketActionEnum.ProblemCreateRFC:
                    case TicketActionEnum.ProblemFinishChangeManagement:
                        if (ticket.Service == null)
                            continue;
                        if (ticket.SolverKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                                continue;

                        availableList.Add(ps);
                        break;

                    // Problem reactivation has no allow flag and no time window. The submitter
                    // route admits only the submitter, with no delegation, when they are neither
                    // solver nor manager and the service sets ToBeginning.
                    case TicketActionEnum.ProblemReactivateToBeginning:
                        if (ticket.Service != null && ticket.SubmitterKey == userProviderKey && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterProblems == TicketReactivationTypeEnum.ToBeginning)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // The staff route for problems admits the solver or a problem manager
                        // while Beginning approvals are active or declined.
                        if (ticket.Service != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // Without a solver, only a problem manager may reactivate to the
                        // beginning.
                        if (ticket.Service == null || ticket.SolverKey != null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Staff get this when a solver exists and no Beginning approvals are active or
                    // declined. The submitter route needs another user as solver and the service
                    // set to ToSolution; a submitter who is also a problem manager is excluded.
                    case TicketActionEnum.ProblemReactivateToSolution:
                        if (ticket.Service != null && ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service == null || ticket.SolverKey == null || ticket.SubmitterKey != userProviderKey || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Problem && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterProblems != TicketReactivationTypeEnum.ToSolution)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                    #region Change

                    // Change assignment needs a change manager of the service. Only active
                    // Beginning approvals block it.
                    case TicketActionEnum.ChangeAssign:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Taking a change from the queue follows the incident rule with the Change
                    // TicketTypeParams and operator check. Its target is ChangeAssigned, since
                    // changes have no confirmed state.
                    case TicketActionEnum.ChangeTakeFromQueue:
                        if (ticket.Service == null)
                            continue;
                        if (!ticket.Service.TicketTypeParams.Any(x => x.TicketType == TicketTypeEnum.Change && !x.WfDisableTakeFromQueueAction) || !user.IsOperator)
                            continue;
                        if (!ServiceCore.IsServiceOperator(ticket.ServiceId.Value, userProviderKey, TicketTypeEnum.Change, 1))
                            continue;
                        // Only active Beginning approvals block taking the change, whereas
                        // incidents and service requests also count declined ones.
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Preparation exists only for non-standard changes on services that keep it
                    // enabled, and only the solver starts it.
                    // ChangeStartImplementationNoPreparation below covers every other case.
                    case TicketActionEnum.ChangeStartPreparation:
                        if (ticket.Service == null || ticket.Service.WfDisableChangeStartPreparationAction)
                            continue;
                        if (ticket.TicketSubType == TicketSubTypeEnum.StandardChange || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // The solver drives preparation restarts, implementation starts and the final
                    // close.
                    case TicketActionEnum.ChangeFinishPreparation:
                    case TicketActionEnum.ChangeStartPreparationAgain:
                    case TicketActionEnum.ChangeStartImplementation:
                    case TicketActionEnum.ChangeStartImplementationAgain:
                    case TicketActionEnum.ChangeClose:
                    case TicketActionEnum.ChangeStartImplementationAgainAfterTestFailed:
                        if (ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // The submitter or a change manager reviews the preparation. Review is blocked
                    // while the Preparation approvals started by ChangeFinishPreparation are
                    // active.
                    case TicketActionEnum.ChangeRejectPreparation:
                    case TicketActionEnum.ChangeAcceptPreparation:
                        if (ticket.Service == null)
                            continue;
                        if (ticket.SubmitterKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                                continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Preparation))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Same reviewers, blocked by active Testing approvals, which
                    // ChangeFinishImplementation starts when testing is enabled.
                    case TicketActionEnum.ChangeRejectTest:
                    case TicketActionEnum.ChangeAcceptTest:
                        if (ticket.Service == null)
                            continue;
                        if (ticket.SubmitterKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                                continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Testing))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Same reviewers, blocked by active Resolution approvals, which
                    // ChangeAcceptTest starts.
                    case TicketActionEnum.ChangeRejectImplementation:
                    case TicketActionEnum.ChangeAcceptImplementation:
                        if (ticket.Service == null)
                            continue;
                        if (ticket.SubmitterKey != userProviderKey)
                            if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                                continue;
                        if (approvalService.ExistActiveTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution))
                            continue;

                        availableList.Add(ps);
                        break;

                    // For the solver this is the exact complement of ChangeStartPreparation. It is
                    // offered when the change is standard or the service disables preparation.
                    // Example: a standard change gets this and never StartPreparation.
                    case TicketActionEnum.ChangeStartImplementationNoPreparation:
                        if (ticket.Service == null)
                            continue;
                        if ((ticket.TicketSubType != TicketSubTypeEnum.StandardChange && !ticket.Service.WfDisableChangeStartPreparationAction) || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // Both actions leave ChangeImplementation. A non-standard change goes to
                    // testing here, while a standard change can only close without approval
                    // through the next case.
                    case TicketActionEnum.ChangeFinishImplementation:
                        if (ticket.TicketSubType == TicketSubTypeEnum.StandardChange || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // Standard changes skip testing and acceptance and close directly from
                    // implementation.
                    case TicketActionEnum.ChangeCloseNoApproval:
                        if (ticket.TicketSubType != TicketSubTypeEnum.StandardChange || ticket.SolverKey != userProviderKey)
                            continue;
                        availableList.Add(ps);
                        break;

                    // Change reactivation mirrors the problem rules: no allow flag, no time
                    // window, and the submitter route without delegation.
                    case TicketActionEnum.ChangeReactivateToBeginning:
                        if (ticket.Service != null && ticket.SubmitterKey == userProviderKey && ticket.SolverKey != userProviderKey
                            && !ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey)
                            && ticket.Service.ReactivationTypeBySubmitterChanges == TicketReactivationTypeEnum.ToBeginning)
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // Staff route for changes: solver or change manager while Beginning
                        // approvals are active or declined.
                        if (ticket.Service != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            && approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        // With no solver only a change manager may send the change back to the
                        // beginning.
                        if (ticket.Service == null || ticket.SolverKey != null)
                            continue;
                        if (!ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            continue;

                        availableList.Add(ps);
                        break;

                    // Mirrors ProblemReactivateToSolution with change managers and
                    // ReactivationTypeBySubmitterChanges.
                    case TicketActionEnum.ChangeReactivateToSolution:
                        if (ticket.Service != null && ticket.SolverKey != null
                            && (ticket.SolverKey == userProviderKey || ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey))
                            && !approvalService.ExistActiveOrDeclinedTicketApprovals(ticketId, ApprovalStartWorkflowPhaseEnum.Beginning))
                        {
                            availableList.Add(ps);
                            break;
                        }

                        if (ticket.Service == null || ticket.SolverKey == null || ticket.SubmitterKey != userProviderKey || ticket.SolverKey == userProviderKey)
                            continue;
                        if (ticket.Service.Managers.Any(x => x.TicketType == TicketTypeEnum.Change && x.UserProviderKey == userProviderKey)
                            || ticket.Service.ReactivationTypeBySubmitterChanges != TicketReactivationTypeEnum.ToSolution)
                            continue;

                        availableList.Add(ps);
                        break;

                    #endregion
                }
            }


            // For each ticket family, when both reactivations passed their rules only ToSolution
            // is kept. Under forceRight both remain and the caller chooses.
            if (!forceRight)
            {
                // Find returns the table's step instance; each state holds it once, so Remove
                // takes out that single entry.
                if (availableList.Any(x => x.Action == TicketActionEnum.IncidentReactivateToBeginning))
                    if (availableList.Any(x => x.Action == TicketActionEnum.IncidentReactivateToSolution))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.IncidentReactivateToBeginning));

                if (availableList.Any(x => x.Action == TicketActionEnum.ServiceRequestReactivateToBeginning))
                    if (availableList.Any(x => x.Action == TicketActionEnum.ServiceRequestReactivateToSolution))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.ServiceRequestReactivateToBeginning));

                if (availableList.Any(x => x.Action == TicketActionEnum.ProblemReactivateToBeginning))
                    if (availableList.Any(x => x.Action == TicketActionEnum.ProblemReactivateToSolution))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.ProblemReactivateToBeginning));

                if (availableList.Any(x => x.Action == TicketActionEnum.ChangeReactivateToBeginning))
                    if (availableList.Any(x => x.Action == TicketActionEnum.ChangeReactivateToSolution))
                        availableList.Remove(availableList.Find(x => x.Action == TicketActionEnum.ChangeReactivateToBeginning));
            }

            return availableList;
        }

        /// <summary>
        /// Runs one workflow action and reports the outcome as an OperationMessage. It succeeds
        /// only when GetAvailablePartialSteps lists the action for this user, or for anyone under
        /// forceRight. Results are Success "OK", or an Error when the action is unavailable or the
        /// solver account in param1 is missing. A Warning comes back when subtickets are still open
        /// or a closed parent blocks reactivation. Every early return happens before this method
        /// changes the ticket or saves. param1 carries the target user key for assignment and
        /// escalation actions.
        /// </summary>
        public static OperationMessage DoAction(int ticketId, string userProviderKey, TicketActionEnum action, string param1, ActionInterfaceSourceEnum actionInterfaceSource, bool forceRight = false, bool skipMode = false,
            bool skipTicketSysMessage = false,
            AutomaticTicketAssignment automaticTicketAssignment = null, Requestor.Domain.Model.Entities.AutomationEvent automationEvent = null,
            bool blockSatisfactionAndSurveyAndEmailAndPushNotifications = false)
        {
            // The unit of work is saved once, after the state change, system message and
            // notifications and before any chained action.
            var unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
            var ticketService = IoCWorker.Resolve<ITicketService>();
            IoCWorker.Resolve<INotificationService>();

            // This ticket instance receives every change below and is passed to
            // WorkflowUpdateTicket.
            var ticket = ticketService.GetTicket(ticketId);

            var approvalService = IoCWorker.Resolve<IApprovalService>();
            var slaService = IoCWorker.Resolve<ISlaService>();
            var taskTemplateSetService = IoCWorker.Resolve<ITaskTemplateSetService>();
            var satisfactionService = IoCWorker.Resolve<ISatisfactionService>();
            var surveyService = IoCWorker.Resolve<ISurveyService>();
            IoCWorker.Resolve<IEventService>();
            var automationEventService = IoCWorker.Resolve<IAutomationEventService>();

            // The availability rules are applied again here, so DoAction enforces the same
            // permissions the caller was shown. forceRight widens this to every step leaving the
            // current state.
            IEnumerable<PartialStep> actions = Workflow.GetAvailablePartialSteps(ticketId, userProviderKey, forceRight);
            // An action outside the list, including one meant for another state, skips everything
            // and returns ActionIsNotAvailable.
            if (actions.Select(x => x.Action).Contains(action))
            {
                // The acting user may be null here; the ?. accesses allow that. For the ATA and
                // automation assignment actions userFullName then falls back to the supplied
                // assignment or event name.
                MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
                // user1 is the user named by param1: the new solver, or the escalation recipient.
                MembershipUserR user1 = null;
                // Only incident and service request assignments set isUserSolver. It is passed to
                // InsertSysMessage; problem and change assignments leave it false.
                var isUserSolver = false;
                string userFullName = user?.FullName_PreferDisplayName;
                string userUserProviderKey = user?.UserProviderKey;
                string solverFullName = null;
                string solverUserProviderKey = null;

                // This first switch only resolves display names and keys for the system message,
                // except that it can reject a missing solver. It changes nothing on the ticket.
                switch (action)
                {
                    case TicketActionEnum.IncidentAssign:
                    case TicketActionEnum.IncidentAssignOther:
                    case TicketActionEnum.IncidentAssignByATA:
                    case TicketActionEnum.IncidentAssignByAutomation:
                    case TicketActionEnum.ServiceRequestAssign:
                    case TicketActionEnum.ServiceRequestAssignOther:
                    case TicketActionEnum.ServiceRequestAssignByATA:
                    case TicketActionEnum.ServiceRequestAssignByAutomation:
                        isUserSolver = true;
                        // param1 must be the key of an existing account; an unknown key ends the
                        // call with an error before the ticket is touched.
                        user1 = MembershipR.GetUserByUserProviderKey(param1);

                        if (user1 == null)
                            return new OperationMessage("Solver account does not exist.", MessageType.Error);

                        solverFullName = user1.FullName_PreferDisplayName;
                        solverUserProviderKey = user1.UserProviderKey;

                        // The acting user's own name wins; the ATA rule's name is used only when
                        // no acting user was found.
                        if (action == TicketActionEnum.IncidentAssignByATA || action == TicketActionEnum.ServiceRequestAssignByATA)
                        {
                            if (userFullName == null && automaticTicketAssignment != null)
                                userFullName = automaticTicketAssignment.Name;
                        }

                        // Same fallback with the automation event's name.
                        if (action == TicketActionEnum.IncidentAssignByAutomation || action == TicketActionEnum.ServiceRequestAssignByAutomation)
                        {
                            if (userFullName == null && automationEvent != null)
                                userFullName = automationEvent.Name;
                        }

                        break;

                    case TicketActionEnum.IncidentFunctionEscalate:
                    case TicketActionEnum.ServiceRequestFunctionEscalate:

                        // param1 may be empty for escalation. The system message then names the
                        // queue as "(" + LocalizationRes.Queue + ")" and carries no recipient key.
                        user1 = (!string.IsNullOrEmpty(param1) ? MembershipR.GetUserByUserProviderKey(param1) : null);
                        solverFullName = (user1 != null ? user1.FullName_PreferDisplayName : "(" + LocalizationRes.Queue + ")");
                        solverUserProviderKey = (user1 != null ? param1 : null);
                        break;

                    // Problem and change assignments resolve the solver like the incident ones.
                    // Only the automation variants have a name fallback here.
                    case TicketActionEnum.ProblemAssign:
                    case TicketActionEnum.ProblemAssignByAutomation:
                    case TicketActionEnum.ChangeAssign:
                    case TicketActionEnum.ChangeAssignByAutomation:
                        user1 = MembershipR.GetUserByUserProviderKey(param1);

                        if (user1 == null)
                            return new OperationMessage("Solver account does not exist.", MessageType.Error);

                        solverFullName = user1.FullName_PreferDisplayName;
                        solverUserProviderKey = user1.UserProviderKey;

                        if (action == TicketActionEnum.ProblemAssignByAutomation || action == TicketActionEnum.ChangeAssignByAutomation)
                        {
                            if (userFullName == null && automationEvent != null)
                                userFullName = automationEvent.Name;
                        }

                        break;
                }


                // Filtering by state and action leaves exactly one step, since the table holds one
                // entry per pair. Its TargetState is written to the ticket after the side effects
                // below.
                var partialStep = actions.Where(x => x.CurrentState == ticket.TicketState && x.Action == action).Single();


                // Second switch: per-action side effects on the ticket and related records. They
                // run before the state change, and some branches return a warning first.
                switch (action)
                {
                    // The acting user becomes solver, with names truncated to 256 characters.
                    // FirstAssignTime records the time since creation; a ticket created at 09:00
                    // and taken at 09:45 records 45 minutes.
                    case TicketActionEnum.IncidentTakeFromQueue:
                    case TicketActionEnum.ServiceRequestTakeFromQueue:
                    case TicketActionEnum.ChangeTakeFromQueue:
                        ticket.SolverKey = userProviderKey;
                        ticket.SolverFullName = user.FullName_PreferDisplayName.Truncate(256);
                        ticket.SolverFullNameLastNameFirst = user.FullName_PreferDisplayName_ElseLastNameFirst.Truncate(256);
                        ticketService.InsertTicketMetric(ticketId, DateTime.UtcNow - ticket.CreatedUTC, TicketMetricsEnum.FirstAssignTime);
                        break;

                    // param1 becomes the solver, using the names resolved in the first switch.
                    // With forceRight no FirstAssignTime metric is written.
                    case TicketActionEnum.IncidentAssign:
                    case TicketActionEnum.IncidentAssignOther:
                    case TicketActionEnum.IncidentAssignByATA:
                    case TicketActionEnum.IncidentAssignByAutomation:
                    case TicketActionEnum.ServiceRequestAssign:
                    case TicketActionEnum.ServiceRequestAssignOther:
                    case TicketActionEnum.ServiceRequestAssignByATA:
                    case TicketActionEnum.ServiceRequestAssignByAutomation:
                    case TicketActionEnum.ProblemAssign:
                    case TicketActionEnum.ProblemAssignByAutomation:
                    case TicketActionEnum.ChangeAssign:
                    case TicketActionEnum.ChangeAssignByAutomation:
                        ticket.SolverKey = param1;
                        ticket.SolverFullName = user1.FullName_PreferDisplayName.Truncate(256);
                        ticket.SolverFullNameLastNameFirst = user1.FullName_PreferDisplayName_ElseLastNameFirst.Truncate(256);
                        if (!forceRight)
                            ticketService.InsertTicketMetric(ticketId, DateTime.UtcNow - ticket.CreatedUTC, TicketMetricsEnum.FirstAssignTime);
                        break;

                    // StartSolvingUTC keeps the first start. Only a reactivation to the beginning
                    // clears it, so the next analysis sets it again.
                    case TicketActionEnum.IncidentAnalyze:
                    case TicketActionEnum.ServiceRequestAnalyze:
                    case TicketActionEnum.ProblemInvestigate:
                    case TicketActionEnum.ChangeStartPreparation:
                    case TicketActionEnum.ChangeStartImplementationNoPreparation:
                        if (ticket.StartSolvingUTC == null)
                            ticket.StartSolvingUTC = DateTime.UtcNow;
                        break;

                    // Marking as solved starts the Resolution approvals that later gate the accept
                    // and refuse actions. It also stops the SLAs named in the following comment.
                    case TicketActionEnum.IncidentFinishSolution:
                    case TicketActionEnum.IncidentFinishSolutionFromSuspended:
                    case TicketActionEnum.ServiceRequestFinishSolution:
                    case TicketActionEnum.ServiceRequestFinishSolutionFromSuspended:
                    case TicketActionEnum.ProblemReasonFound:
                    case TicketActionEnum.ChangeAcceptTest:
                        ticket.MarkedAsSolvedUTC = DateTime.UtcNow;
                        approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Resolution);
                        // The ResolutionTime SLA, and a StartSolvingTime SLA still running, stop
                        // when the ticket is marked solved, not when it is closed.
                        slaService.FinishActiveTicketSlas(ticket, SlaTypeEnum.ResolutionTime);
                        slaService.FinishActiveTicketSlas(ticket, SlaTypeEnum.StartSolvingTime);
                        break;

                    // The and-close actions refuse to close while any subticket is open; the
                    // warning lists their references joined by ", ". Otherwise the solved time is
                    // set and CloseTicketFromWorkflow closes the ticket. This branch itself starts
                    // no Resolution approvals.
                    case TicketActionEnum.IncidentFinishSolutionAndClose:
                    case TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended:
                    case TicketActionEnum.ServiceRequestFinishSolutionAndClose:
                    case TicketActionEnum.ServiceRequestFinishSolutionAndCloseFromSuspended:
                    case TicketActionEnum.ChangeCloseNoApproval:

                        var unclosedSubtickets = ticketService.GetUnclosedSubtickets(ticket.Id);
                        if (unclosedSubtickets.Any())
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseChildrenAreNotClosed,
                            string.Join(", ", unclosedSubtickets.Select(x => x.TicketREF))), MessageType.Warning);
                        }

                        ticket.MarkedAsSolvedUTC = DateTime.UtcNow;
                        ticketService.CloseTicketFromWorkflow(ticket, userProviderKey, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
                        break;

                    // Refusing a solution clears the solved mark but keeps the Resolution
                    // approvals. The analyze-again actions delete them later.
                    case TicketActionEnum.IncidentRefuseSolution:
                    case TicketActionEnum.ServiceRequestRefuseSolution:
                    case TicketActionEnum.ProblemRefuseReason:
                    case TicketActionEnum.ChangeRejectImplementation:
                        ticket.MarkedAsSolvedUTC = null;
                        break;

                    // Cancelling a finished solution clears the mark and deletes the Resolution
                    // approvals in the same step.
                    case TicketActionEnum.IncidentFinishSolutionCancel:
                    case TicketActionEnum.ServiceRequestFinishSolutionCancel:
                        ticket.MarkedAsSolvedUTC = null;
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution);
                        break;

                    // The plain close actions share the open-subticket check, then close through
                    // CloseTicketFromWorkflow without touching MarkedAsSolvedUTC.
                    // ProblemFinishChangeManagement closes the same way.
                    case TicketActionEnum.TicketClose:
                    case TicketActionEnum.IncidentClose:
                    case TicketActionEnum.IncidentCloseFromConfirmed:
                    case TicketActionEnum.ServiceRequestClose:
                    case TicketActionEnum.ServiceRequestCloseFromConfirmed:
                    case TicketActionEnum.ProblemFinishChangeManagement:
                    case TicketActionEnum.ProblemClose:
                    case TicketActionEnum.ChangeClose:
                        var unclosedSubtickets1 = ticketService.GetUnclosedSubtickets(ticket.Id);
                        if (unclosedSubtickets1.Any())
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseChildrenAreNotClosed,
                            string.Join(", ", unclosedSubtickets1.Select(x => x.TicketREF))), MessageType.Warning);
                        }

                        ticketService.CloseTicketFromWorkflow(ticket, userProviderKey, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
                        break;

                    // FunctionEscalatedTo2ndLineSupport stays true from here on; nothing below
                    // resets it.
                    case TicketActionEnum.IncidentFunctionEscalate:
                    case TicketActionEnum.ServiceRequestFunctionEscalate:
                        ticket.FunctionEscalatedTo2ndLineSupport = true;
                        if (!string.IsNullOrEmpty(param1))
                        {
                            ticket.Escalated2ndLineSupportKey = param1;
                            // An escalation with a named user goes straight to that user
                            // (InSolution). An empty param1 leaves the ticket for any
                            // level-2 operator to take (InQueue).
                            ticket.Escalated2ndLineSupportFullName = MembershipR.GetUserByUserProviderKey(param1).FullName_PreferDisplayName.Truncate(256);
                            ticket.TicketEscalationState = TicketEscalationStateEnum.InSolution;
                        }
                        else
                        {
                            ticket.TicketEscalationState = TicketEscalationStateEnum.InQueue;
                        }
                        break;

                    // The operator who takes the escalation becomes its target, and the escalation
                    // moves from InQueue to InSolution.
                    case TicketActionEnum.IncidentFunctionEscalatedTakeFromQueue:
                    case TicketActionEnum.ServiceRequestFunctionEscalatedTakeFromQueue:
                        ticket.Escalated2ndLineSupportKey = userProviderKey;
                        ticket.Escalated2ndLineSupportFullName = user.FullName_PreferDisplayName.Truncate(256);
                        ticket.TicketEscalationState = TicketEscalationStateEnum.InSolution;

                        break;

                    case TicketActionEnum.IncidentFinishFunctionEscalation:
                    case TicketActionEnum.ServiceRequestFinishFunctionEscalation:
                        // Releasing returns the ticket to EscalationFinished but leaves
                        // Escalated2ndLineSupportKey set. Escalation is allowed again from this
                        // state.
                        ticket.TicketEscalationState = TicketEscalationStateEnum.EscalationFinished;
                        break;

                    // Reactivating to the solution keeps the solver and StartSolvingUTC and
                    // reopens the ticket. It unarchives the ticket if needed and clears close
                    // data. It also deletes automation runs, Resolution approvals, surveys and
                    // satisfactions, so they can happen again for the next close.
                    case TicketActionEnum.IncidentReactivateToSolution:
                    case TicketActionEnum.ServiceRequestReactivateToSolution:
                    case TicketActionEnum.ProblemReactivateToSolution:
                    case TicketActionEnum.ChangeReactivateToSolution:
                        // A ticket whose parent is closed cannot be reopened; a ticket without a
                        // parent passes.
                        var parentTicket = ticketService.GetParentTicket(ticket.Id);
                        if (parentTicket != null && parentTicket.Closed)
                        {
                            return new OperationMessage(string.Format(LocalizationRes.CannotCloseTicketBecauseParentTicketIsClosed,
                                parentTicket.TicketREF), MessageType.Warning);
                        }

                        // Unarchiving runs before the close fields are cleared and passes the
                        // acting user's IsSuperOperator flag and full name.
                        if (ticket.Archived)
                        {
                            ticketService.SetArchived(ticket, false, userProviderKey,
                                user.IsSuperOperator, user.FullName, true);
                        }

                        ticket.MarkedAsSolvedUTC = null;
                        ticket.Closed = false;
                        ticket.ClosedUTC = null;
                        ticket.ForceClosed = false;

                        automationEventService.DeleteAutomationEventRuns(ticketId);

                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution);

                        surveyService.DeleteSurveysForTicket(ticket.Id);
                        satisfactionService.DeleteSatisfactionsForTicket(ticket.Id);
                        break;

                    // Reactivating to the beginning also clears the solver and StartSolvingUTC. It
                    // deletes Resolution approvals and then starts Beginning approvals again, so a
                    // new solver has to pass them before analysis.
                    case TicketActionEnum.IncidentReactivateToBeginning:
                    case TicketActionEnum.ServiceRequestReactivateToBeginning:
                    case TicketActionEnum.ProblemReactivateToBeginning:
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

                        ticket.StartSolvingUTC = null;
                        ticket.MarkedAsSolvedUTC = null;
                        ticket.Closed = false;
                        ticket.ClosedUTC = null;
                        ticket.ForceClosed = false;
                        ticket.SolverKey = null;
                        ticket.SolverFullName = null;
                        ticket.SolverFullNameLastNameFirst = null;

                        automationEventService.DeleteAutomationEventRuns(ticketId);


                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution);

                        approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Beginning);

                        surveyService.DeleteSurveysForTicket(ticket.Id);
                        satisfactionService.DeleteSatisfactionsForTicket(ticket.Id);
                        break;

                    // The change variant clears the same fields. It deletes Beginning, Resolution
                    // and Preparation approvals and starts none.
                    case TicketActionEnum.ChangeReactivateToBeginning:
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

                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Beginning);
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution);
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Preparation);

                        surveyService.DeleteSurveysForTicket(ticket.Id);
                        satisfactionService.DeleteSatisfactionsForTicket(ticket.Id);
                        break;

                    // Finishing preparation starts the Preparation approvals; the preparation
                    // review is hidden while they are active.
                    case TicketActionEnum.ChangeFinishPreparation:
                        approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Preparation);
                        break;

                    // Going back to work removes the Resolution approvals left from the refused or
                    // rejected solution.
                    case TicketActionEnum.IncidentAnalyzeAgain:
                    case TicketActionEnum.ServiceRequestAnalyzeAgain:
                    case TicketActionEnum.ProblemInvestigateAgain:
                    case TicketActionEnum.ChangeStartImplementationAgain:
                        approvalService.DeleteTicketApprovals(ticket.Id, ApprovalStartWorkflowPhaseEnum.Resolution);
                        break;
                    // With no service the ?. yields null, null != true holds, and Testing
                    // approvals are started. When testing is disabled the chain below runs
                    // ChangeAcceptTest instead.
                    case TicketActionEnum.ChangeFinishImplementation:
                        if (ticket.Service?.WfDisableChangeTestingState != true)
                        {
                            approvalService.InitiateTicketApprovals(ticket, ApprovalStartWorkflowPhaseEnum.Testing);
                        }
                        break;

                    // Only the manual cancel actions clear PostponedUntilUtc; the ByAutomation
                    // variants have no case here.
                    case TicketActionEnum.IncidentCancelPostponement:
                    case TicketActionEnum.ServiceRequestCancelPostponement:
                        ticket.PostponedUntilUtc = null;
                        break;
                }

                // The state is set after the side effects, and WorkflowUpdateTicket receives the
                // ticket in its new state.
                ticket.TicketState = partialStep.TargetState;
                ticketService.WorkflowUpdateTicket(ticket);

                // A chained call runs in skipMode and enters only for the two Analyze actions. The
                // inner check keeps their system message out, so only their notification is
                // raised. Example: taking an incident whose service disables IncidentConfirmed
                // chains IncidentAnalyze, which sends IncidentAnalyzed but writes no extra system
                // message.
                if (!skipMode || action == TicketActionEnum.IncidentAnalyze || action == TicketActionEnum.ServiceRequestAnalyze)
                {
                    if (!skipMode && !skipTicketSysMessage)
                    {
                        // An action missing from Action2SysMessage is still logged, as
                        // Action2SysMessage_ERROR, rather than silently dropped. Mapping an action to
                        // Action2SysMessage_ERROR is the way to log nothing on purpose, as the two
                        // convert actions do.
                        if (Action2SysMessage.ContainsKey(action))
                        {
                            var sysMessageResource = Action2SysMessage[action];

                            if (sysMessageResource != TicketSysMessageResourceEnum.Action2SysMessage_ERROR)
                            {
                                ticketService.InsertSysMessage(ticket, sysMessageResource, isUserSolver, userFullName, userUserProviderKey, solverFullName,
                                    solverUserProviderKey);
                            }
                        }
                        else
                        {
                            ticketService.InsertSysMessage(ticket, TicketSysMessageResourceEnum.Action2SysMessage_ERROR, isUserSolver, userFullName, userUserProviderKey, solverFullName,
                                solverUserProviderKey);
                        }
                    }

                    // Notifications go out only for mapped actions, with the assignment and
                    // automation context and the block flag passed through.
                    if (Action2Notification.ContainsKey(action))
                    {
                        NotificationCore.AddNotifications(Action2Notification[action], ticket, userProviderKey, 
                            automaticTicketAssignment, automationEvent, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
                    }
                }

                // Saved before any chained call, so the next action starts from the state stored
                // here.
                unitOfWork.SaveChanges();

                // alreadyDone is set when a chained call ran. The inner call then writes the logs,
                // SLAs, tasks and events for the final state, and this call skips them so they are
                // not done twice.
                var alreadyDone = false;
                // Each case skips a state the service disables by running the next action with
                // forceRight and skipMode. The chained call runs this switch again, so chains
                // nest. Example: assign, then confirm assigning, then analyze when both
                // IncidentAssigned and IncidentConfirmed are disabled.
                switch(action)
                {
                    case TicketActionEnum.IncidentAssign:
                    case TicketActionEnum.IncidentAssignByATA:
                    case TicketActionEnum.IncidentAssignByAutomation:
                        // IncidentAssignOther is not listed, so a reassignment after a refusal
                        // always stops in IncidentAssigned.
                        if (ticket.Service?.WfDisableIncidentAssignedState == true)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.IncidentConfirmAssigning, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.IncidentTakeFromQueue:
                    case TicketActionEnum.IncidentConfirmAssigning:
                        // Taking from the queue and confirming an assignment both land in
                        // IncidentConfirmed, which this skips into analysis.
                        if (ticket.Service?.WfDisableIncidentConfirmedState == true)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.IncidentAnalyze, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.IncidentComplete:
                        // Completion is confirmed at once when the service disables
                        // IncidentCompleted or the solver completed it. Example: the solver
                        // completes from Suspended, and the ticket goes through Completed back to
                        // Analyzed.
                        if (ticket.Service?.WfDisableIncidentCompletedState == true || userProviderKey == ticket.SolverKey)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.IncidentConfirmCompletion, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.IncidentAcceptSolution:
                        // The chained close runs in skipMode, so it writes no system message and
                        // sends no notification. CloseTicketFromWorkflow still runs with its
                        // open-subticket check.
                        if (ticket.Service?.WfDisableIncidentAcceptedState == true)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.IncidentClose, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.ServiceRequestAssign:
                    case TicketActionEnum.ServiceRequestAssignByATA:
                    case TicketActionEnum.ServiceRequestAssignByAutomation:
                        // Mirrors the incident assignment skip for service requests.
                        if (ticket.Service?.WfDisableServiceRequestAssignedState == true)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.ServiceRequestConfirmAssigning, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.ServiceRequestTakeFromQueue:
                    case TicketActionEnum.ServiceRequestConfirmAssigning:
                        // Mirrors the incident confirmed-state skip.
                        if (ticket.Service?.WfDisableServiceRequestConfirmedState == true)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.ServiceRequestAnalyze, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.ServiceRequestComplete:
                        // Mirrors the incident completion skip, including the case where the
                        // solver completes.
                        if (ticket.Service?.WfDisableServiceRequestCompletedState == true || userProviderKey == ticket.SolverKey)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.ServiceRequestConfirmCompletion, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.ServiceRequestAcceptSolution:
                        // Mirrors the incident acceptance skip into a chained close.
                        if (ticket.Service?.WfDisableServiceRequestAcceptedState == true)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.ServiceRequestClose, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.ChangeAssign:
                    case TicketActionEnum.ChangeTakeFromQueue:
                    case TicketActionEnum.ChangeAssignByAutomation:
                        // ChangeTakeFromQueue also lands in ChangeAssigned, so it is skipped too.
                        // ticket.Service is non-null once the ?. test is true.
                        if (ticket.Service?.WfDisableChangeAssignedState == true)
                        {
                            // Picks the same action the availability rules would offer. Standard
                            // changes, or services that disable preparation, go straight to
                            // implementation; all others start preparation.
                            var nextAction = ticket.TicketSubType == TicketSubTypeEnum.StandardChange || ticket.Service.WfDisableChangeStartPreparationAction
                                ? TicketActionEnum.ChangeStartImplementationNoPreparation
                                : TicketActionEnum.ChangeStartPreparation;
                            DoAction(ticketId, userProviderKey, nextAction, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                    case TicketActionEnum.ChangeFinishImplementation:
                        // Without testing, the chained ChangeAcceptTest marks the change solved
                        // and starts Resolution approvals.
                        if (ticket.Service?.WfDisableChangeTestingState == true)
                        {
                            DoAction(ticketId, userProviderKey, TicketActionEnum.ChangeAcceptTest, null, actionInterfaceSource,
                                forceRight: true, skipMode: true);
                            alreadyDone = true;
                        }
                        break;
                }

                // These run once per chain, in the call whose state is final. They log the change,
                // refresh SLAs, create template tasks, raise the change event and run automation.
                if (!alreadyDone)
                {
                    // Writes the state-change log and the escalation log for the ticket's current
                    // state.
                    ticketService.CreateTicketChangeStateLog(ticket);
                    ticketService.CreateTicketChangeStateEscalationLog(ticket);

                    // Refreshes SLAs after the state change, so SLAs finished by the solve actions
                    // are already closed when this runs.
                    slaService.RefreshActiveTicketSlas(ticket);

                    // Tasks from template sets are created against the ticket in its new state.
                    taskTemplateSetService.InitiateTasksFromTemplateSets(ticket);

                    // Raises the TicketStateChanged event with the acting user's key.
                    ticketService.SendTicketHasChangedEvent(ticket.Id, TicketChangeEnum.TicketStateChanged, null, ViewRuleFieldEnum.TicketStates, userProviderKey);

                    // Automation events with source TicketStateChange run last, after the save and
                    // logging, and receive the interface source of the original call.
                    AutomationEventActionCore.CheckAndRunAutomationEvents(ticket, AutomationEventSourceEnum.TicketStateChange, actionInterfaceSource);
                }

                // Returned even when a chained call inside reported an error or warning, since
                // those results are not checked.
                return new OperationMessage("OK", MessageType.Success);
            }

            // Reached when the action is not available to this user in the ticket's current state;
            // nothing was changed.
            return new OperationMessage(LocalizationRes.ActionIsNotAvailable, MessageType.Error);
        }

    }
}
