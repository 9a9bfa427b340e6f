namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// Each value times 100 gives the base number of that type's states and actions, for example
    /// Problem 4 maps to 4xx.
    /// </summary>
    public enum TicketTypeEnum
    {
        EndUserTicket = 1,
        Incident = 2,
        ServiceRequest = 3,
		Problem = 4,
		Change = 5
	}
}
