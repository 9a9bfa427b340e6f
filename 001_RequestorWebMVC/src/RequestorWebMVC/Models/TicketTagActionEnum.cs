/*
 * Add is set to 1, so Remove and Set follow as 2 and 3.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public enum TicketTagActionEnum
    {
        Add = 1,
        Remove,
        Set
    }

}
