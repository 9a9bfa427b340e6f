/*
 * Sort direction: Ascending is 1, Descending 2; the default 0 is neither.
 */
namespace Requestor.Domain.Enumerations
{
    public enum TypeSortingEnum
    {
        Ascending = 1,
        Descending = 2
    }
}
