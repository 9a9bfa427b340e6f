/*
 * How an import treats existing records: skip them, update them, or cancel the import.
 */
namespace Requestor.Application.Core.Import
{
    public enum ImportTypeEnum
    {
        SkipExist = 1,
        UpdateExist = 2,
        CancelImport = 3
    }
}
