/*
 * Declares two enums, each with the values 1 and 2: one for edit tabs and one for item types.
 */
using System.Web;
using Requestor.Domain.Enumerations;
using System.Web.Helpers;

namespace RequestorWebMVC.Models
{
    public enum ProductEditTab
    {
        Users = 1,
        Customers = 2,
    }

    public enum ProductItemTypeEnum
    {
        User = 1, 
        Customer = 2,
    }

}
