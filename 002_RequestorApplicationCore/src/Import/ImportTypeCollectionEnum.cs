/*
 * Import source choices numbered from 1: do nothing, from the database, from CSV.
 */
namespace Requestor.Application.Core.Import
{
    public enum ImportTypeCollectionEnum
    {
        DoNothing = 1,
        FromDb = 2,
        FromCsv = 3
    }
}
