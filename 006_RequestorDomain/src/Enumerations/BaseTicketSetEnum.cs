namespace Requestor.Domain.Enumerations
{
    /// <summary>
    /// Standard is 0 and is therefore the default for an unset value.
    /// </summary>
    public enum BaseTicketSetEnum
    {
        Standard = 0,
        SuperOperator = 1,
        ManagersInclude = 2,
        ManagersOnly = 3,
        /// Automatic refresh notifications: tickets in the user's inbox
        inbox = 4,
        /// Automatic refresh notifications: tickets in the user's queues
        queues = 5,
        /// Automatic refresh notifications: tickets in the user's assigned
        assigned = 6,
    }
}
