using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Customer;
using Requestor.Domain.Model.Operators;
using Requestor.Domain.Model.Tasks;
using Requestor.Domain.Model.Tickets;
using Requestor.Domain.Model.Timetracking;
using System.Web.Mvc;
using Requestor.Domain.Model.Activity;
using Requestor.Domain.Model.Priority;
using DataAnnotationsExtensions;
using DataAnnotationsExtensions.ClientValidation;
using Requestor.Domain.Model.Portals;
using Requestor.Domain.Model.Tickets.Filter;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Only Add is given a value; Remove and Set follow implicitly as 2 and 3, so inserting a
    /// member before them shifts their numbers.
    /// </summary>
    public enum TicketTagActionEnum
    {
        Add = 1,
        Remove,
        Set
    }

}
