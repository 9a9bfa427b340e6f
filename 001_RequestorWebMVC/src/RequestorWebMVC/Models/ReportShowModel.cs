using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A custom report as shown (and exported): the list rows of a list report, the groups of a
    /// grouped report, or the periods of a time report. Only the members of the report's type are
    /// filled.
    /// </summary>
    public class ReportShowModel
    {
        public Report Report { get; set; }
        public MembershipUserR User { get; set; }

        /// <summary>
        /// List report: the tickets, at most 1000 unless all were asked for.
        /// </summary>
        public List<TicketListResult> Tickets { get; set; }

        /// <summary>
        /// True when the list report was cut at 1000 tickets.
        /// </summary>
        public bool TicketsCountUpperThanThousand { get; set; }

        /// <summary>
        /// Grouped report: the columns computed per group (counts, sums, SLA counts).
        /// </summary>
        public List<ReportColumn> ReportColumnsOnlyAggregationFunction { get; set; }

        /// <summary>
        /// Grouped report: the grouped query; TicketsGroupList holds its loaded rows. Time report:
        /// TicketsGroupList holds one row per period that has created tickets.
        /// </summary>
        public IQueryable TicketsGroup { get; set; }
        public List<object> TicketsGroupList { get; set; }
        public int TicketsGroupCount { get; set; }

        /// <summary>
        /// Time report: one row per period that has closed tickets, and one per period that has
        /// solved tickets, keyed like TicketsGroupList.
        /// </summary>
        public List<object> TicketsGroupClosedList { get; set; }
        public List<object> TicketsGroupSolvedList { get; set; }

        /// <summary>
        /// Time report: the start of every period from the first ticket to now, also periods
        /// without tickets.
        /// </summary>
        public List<DateTime> TimeLine { get; set; }

        /// <summary>
        /// Time report: the customers a customer column counts, in the order of its columns.
        /// </summary>
        public List<Customer> AllCustomers { get; set; }
    }
}
