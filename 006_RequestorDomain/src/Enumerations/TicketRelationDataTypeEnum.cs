/*
 * Marks a ticket link as Simple (1), Parent (2) or Child (3).
 */
namespace Requestor.Domain.Enumerations
{
    public enum TicketRelationDataTypeEnum
    {
        Simple = 1,
        Parent = 2,
        Child = 3
    }
}
