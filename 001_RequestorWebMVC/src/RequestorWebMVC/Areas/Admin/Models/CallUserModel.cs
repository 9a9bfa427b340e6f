/*
 * Groups the settings for a call's user view: the submitter box settings and a
 * CallUserTicketsModel holding the CallUserClosedTickets flag and the CallUserTicketsNum count.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class CallUserModel
    {
        public UserSimpleRoleBoxSettingModel SubmitterBoxSetting { get; set; }
        public CallUserTicketsModel CallUserTicketsParams { get; set; }

    }

    public class CallUserTicketsModel
    {
        public bool CallUserClosedTickets { get; set; }
        public int CallUserTicketsNum { get; set; }
    }
}
