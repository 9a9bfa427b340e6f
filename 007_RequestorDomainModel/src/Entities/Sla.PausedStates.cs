/*
 * Builds, for an Sla, the lists of ticket states in which the resolution clock pauses. The first
 * list starts from fourteen fixed states (the declined, solved, closed and historical ones) and
 * appends a group of states for each Stop flag that is set and for the response-time Sla type. The
 * second list holds Resolved and ServiceResolved only when
 * StopIfSolvedEvenIfSubmitterWillNotAcceptSolution is off, so exactly one of the two lists holds
 * them. Both are NotMapped, and each read builds a new list.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    // Calculated lists of Sla.cs written against another version of TicketStateEnum and
    // SlaTypeEnum (states such as Declined, ClientResolved, TakenProcessed; SlaResponseTime) that
    // this program does not have. Nothing calls them; this file stays out of the build.
    public partial class Sla
    {
        /// <summary>
        /// Возвращает список состояний заявок, при которых расчет времени эскалации приостанавливается.
        /// </summary>
        [NotMapped]
        public List<TicketStateEnum> SlaResolutionPausedStates
        {
            // No state appears in two groups, so the result has no duplicates. With every flag off
            // and a type other than SlaResponseTime it has 14 states; with StopInPosponedState
            // alone it has 17; with all four flags on and SlaResponseTime it has 42
            // (14+3+4+6+2+13).
            get
            {
                var slaResolutionPausedStates = new List<TicketStateEnum>()
                {
                    TicketStateEnum.Declined,
                    TicketStateEnum.ClientDeclined,
                    TicketStateEnum.ClientDeclinedKeepTaken,

                    TicketStateEnum.Solved,
                    TicketStateEnum.ClientResolved,
                    TicketStateEnum.ClientResolvedKeepTaken,

                    TicketStateEnum.Closed,
                    TicketStateEnum.ClosedUnsatisfied,
                    TicketStateEnum.ClosedUnreachable,
                    TicketStateEnum.ClosedResolved,

                    TicketStateEnum.Historical,
                    TicketStateEnum.HistoricalDeclined,
                    TicketStateEnum.HistoricalResolved,
                    TicketStateEnum.HistoricalClosed,
                };

                // Adds the three postponed states, so time spent postponed is not counted.
                if (StopInPosponedState)
                {
                    slaResolutionPausedStates.Add(TicketStateEnum.FocusedPostponed);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientPostponed);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientPostponedKeepTaken);
                }

                // Adds the four states named as having no solver assigned.
                if (StopIfNoSolverIsAssigned)
                {
                    slaResolutionPausedStates.Add(TicketStateEnum.FocusedNew);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientAccepted);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientDeclinedTransferred);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientResolvedTransferred);
                }

                // Adds six states in which a solver is selected or approved but has not accepted
                // the ticket.
                if (StopIfNoSolverHasAccepted)
                {
                    slaResolutionPausedStates.Add(TicketStateEnum.TakenSelected);
                    slaResolutionPausedStates.Add(TicketStateEnum.TakenApproved);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientSelected);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientApproved);
                    slaResolutionPausedStates.Add(TicketStateEnum.ApprovedByManager);
                    slaResolutionPausedStates.Add(TicketStateEnum.AssignedToManager);
                }

                // Resolved and ServiceResolved pause the clock unconditionally only when this flag
                // is on; otherwise they are in SlaResolutionPausedStatesDependedOnHistory.
                if (StopIfSolvedEvenIfSubmitterWillNotAcceptSolution)
                {
                    slaResolutionPausedStates.Add(TicketStateEnum.Resolved);
                    slaResolutionPausedStates.Add(TicketStateEnum.ServiceResolved);
                }

                // A response-time Sla also pauses in the processed, resolved, refused and canceled
                // states, thirteen in all.
                if (SlaType == SlaTypeEnum.SlaResponseTime)
                {
                    slaResolutionPausedStates.Add(TicketStateEnum.TakenProcessed);
                    slaResolutionPausedStates.Add(TicketStateEnum.TakenResolved);
                    slaResolutionPausedStates.Add(TicketStateEnum.FocusedProcessed);
                    slaResolutionPausedStates.Add(TicketStateEnum.FocusedResolved);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientProcessed);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientServiceResolved);
                    slaResolutionPausedStates.Add(TicketStateEnum.Refused);
                    slaResolutionPausedStates.Add(TicketStateEnum.RefusedApproved);
                    slaResolutionPausedStates.Add(TicketStateEnum.ManagerCanceled);
                    slaResolutionPausedStates.Add(TicketStateEnum.ClientCanceled);
                    slaResolutionPausedStates.Add(TicketStateEnum.RequestCanceled);
                    slaResolutionPausedStates.Add(TicketStateEnum.Canceled);
                    slaResolutionPausedStates.Add(TicketStateEnum.HistoricalRefused);
                }

                return slaResolutionPausedStates;
            }
        }

        /// <summary>
        /// Возвращает список состояний заявок, при которых расчет времени эскалации приостанавливается и зависит от истории ЗНО.
        /// </summary>
        [NotMapped]
        public List<TicketStateEnum> SlaResolutionPausedStatesDependedOnHistory
        {
            get
            {
                var states = new List<TicketStateEnum>();

                // Mirrors the flag test in SlaResolutionPausedStates: when the flag is on, this
                // list is empty.
                if (!StopIfSolvedEvenIfSubmitterWillNotAcceptSolution)
                {
                    states.Add(TicketStateEnum.Resolved);
                    states.Add(TicketStateEnum.ServiceResolved);
                }

                return states;
            }
        }

    }
}
