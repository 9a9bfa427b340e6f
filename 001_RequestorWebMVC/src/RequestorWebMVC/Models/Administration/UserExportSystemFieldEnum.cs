/*
 * Two fields, OperatorGroup = 1 and Company = 2; no member has the value 0.
 */
using System.Web;

namespace RequestorWebMVC.Models.Administration
{
    public enum UserExportSystemFieldEnum
    {
        OperatorGroup = 1,
        Company = 2
    }
}
