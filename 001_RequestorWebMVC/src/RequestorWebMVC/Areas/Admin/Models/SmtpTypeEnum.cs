/*
 * Three SMTP kinds, numbered 1 to 3; the enum's default value 0 matches none of them.
 */
using Requestor.Domain.Model;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public enum SmtpTypeEnum
    {
        Custom = 1,
        Office365 = 2,
        Gmail = 3,
    }
}
