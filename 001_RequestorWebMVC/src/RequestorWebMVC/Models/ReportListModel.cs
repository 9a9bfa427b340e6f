/*
 * Carries the data for a report list view: report groups, the current user, three counts and the
 * optional id of the selected report.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Models
{
    public class ReportListModel
    {
        public List<ReportGroup> Groups;
        public MembershipUserR User;
        public int TicketsCount;
        public int UsersCount;
        public int ReportsCount;
        public int? SelectedReport { get; set; }


    }
}
