using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Approval;
using Requestor.Domain.Model.Automations;
using Requestor.Domain.Model.Customer;
using Requestor.Domain.Model.KnowledgeBase;
using Requestor.Domain.Model.Operators;
using Requestor.Domain.Model.Tasks;
using Requestor.Domain.Model.Tickets;
using Requestor.Domain.Model.Tickets.Ext;
using Requestor.Domain.Model.Timetracking;
using Requestor.Domain.Model.Administration;
using System.Web.Mvc;
using Requestor.Domain.Model.ViewData;
using Requestor.Domain.Enumerations.Activity;
using Requestor.Domain.Model.Activity;
using Requestor.Domain.Model.Priority;
using Requestor.Domain.Model.LiveChat;
using Requestor.Domain.Enumerations.Automation;
using DataAnnotationsExtensions;
using DataAnnotationsExtensions.ClientValidation;
using Requestor.Domain.Model.Operators.Ext;
using Requestor.Domain.Model.TaskTemplate;
using Requestor.Domain.Model.MarkerTag;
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
