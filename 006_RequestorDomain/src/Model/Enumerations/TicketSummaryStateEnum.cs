namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// Numbering starts at 1, so 0 is not a summary state.
    /// </summary>
    public enum TicketSummaryStateEnum
    {
        Registered = 1,
        Solved = 2,
        Postponed = 3,
        WaitingForSubmitterResponse = 4,
        Closed = 5,
        SolutionApproved = 6
    }
}
