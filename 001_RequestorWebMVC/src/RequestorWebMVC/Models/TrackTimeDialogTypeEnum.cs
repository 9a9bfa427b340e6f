/*
 * Three dialog modes numbered 1 to 3; no member has the default value 0.
 */
using System.Web;
using Requestor.Domain.Enumerations;
using System.Linq.Expressions;
using System.Data.Entity;
using Requestor.Domain.Model;

namespace RequestorWebMVC.Models
{
    public enum TrackTimeDialogTypeEnum
    {
        Normal = 1,
        TicketView = 2,
        StopWatch = 3
    }
}
