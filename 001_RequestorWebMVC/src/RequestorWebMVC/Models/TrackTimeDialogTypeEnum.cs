using System.Web;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Activity;
using Requestor.Domain.Model.Priority;
using Requestor.Domain.Model.Timetracking;
using Requestor.Domain.Model.Operators;
using Requestor.Domain.Model.Customer;
using Requestor.Domain.Model.Tickets;
using System.Linq.Expressions;
using Requestor.Application.Core.Security;
using System.Data.Entity;
using Requestor.Domain.Model;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Values start at 1, so the default 0 matches no dialog type; StopWatch is 3.
    /// </summary>
    public enum TrackTimeDialogTypeEnum
    {
        Normal = 1,
        TicketView = 2,
        StopWatch = 3
    }
}
