using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>The schedulers' log entries, shown to the signed-in user (dates in his time zone).</summary>
    public class SchedulersListModel
    {
        public List<SchedulerLog> SchedulerLogs { get; set; }
        public MembershipUserR User { get; set; }
    }
}
