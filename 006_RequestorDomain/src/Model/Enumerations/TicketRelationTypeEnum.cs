/*
 * Two relation shapes: TwoWayRelation at 1 and TreeRelation at 2.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum TicketRelationTypeEnum
    {
        TwoWayRelation = 1,
        TreeRelation = 2
    }
}
