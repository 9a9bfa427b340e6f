/*
 * Two article sort orders, numbered 1 and 2; 0 names neither.
 */
namespace Requestor.Domain.Enumerations
{
    public enum ArticlesSortingEnum
    {
        DateLastUpdateThenDateCreate = 1,
        TitleForTree = 2
    }
}
