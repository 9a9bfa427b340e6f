/*
 * Three user import options, numbered from 1 so the default 0 names none.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Requestor.Application.Core.Import
{
    public enum UserImportTypeEnum
    {
        SkipExistUser = 1,
        UpdateExistUser = 2,
        CancelImport = 3,
       
    }
}
