/*
 * Four SLA measures numbered 1 to 4; 0 names none of them.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum SlaTypeEnum
    {
        FirstResponseTime = 1,
        ResolutionTime = 2,
        ResponseTime = 3,
        StartSolvingTime = 4
    }
}
