/*
 * Describes one ticket state transition: an action moving CurrentState to TargetState, with flags
 * for confirmation and extra input.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Core.Tickets
{
    public class PartialStep
    {
        public TicketStateEnum CurrentState;
        public TicketActionEnum Action;
        public TicketStateEnum TargetState;
        public bool ConfirmationRecomended;
        public bool ExtraParameterIsNeeded;
    }
}
