/*
 * Two event sources: Web at 1 and Api at 2.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum EventSourceEnum
    {
        Web = 1,
        Api = 2
    }
}
