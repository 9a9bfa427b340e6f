namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// Ticket relation kinds start at 1, so 0 matches neither.
    /// </summary>
    public enum TicketRelationTypeEnum
    {
        TwoWayRelation = 1,
        TreeRelation = 2
    }
}
