/*
 * Builds the data behind a report's partial view by loading the report by id, turning it into a
 * ticket query, and filling a ReportShowModel according to the report type: a ticket list, a
 * grouped aggregation sorted through the sort dictionary, or a time graph. GetData pads
 * time-series data so that every key of an empty time table appears.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Infrastructure.Repository.EF;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using Requestor.Application.Core;
using Requestor.Domain.Model.DataTypes;
using Trirand.Web.Mvc;
using System.Security.Principal;
using Requestor.Domain.Enumerations;
using HtmlAgilityPack;
using System.Net.Http;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    public partial class CustomController : Controller
    {
        #region Show by Id & List
        public PartialViewResult Show(int id, bool allTickets = false)
        {
            var report = _reportService.GetReport(id);
            if (report == null)
                throw new Exception("The Report doesn't exist.");

            // The query is not run here; each branch decides how much of it to load.
            IQueryable<TicketListResult> allData = MakeQuery(report);

            var model = new ReportShowModel { Report = report, User = MembershipR.GetUser()};

            if (report.ReportType == ReportTypeEnum.ListReport)//Type report TICKET
            {
                if (allTickets)
                {
                    model.Tickets = allData.ToList();
                }
                else
                {
                    // Only the first 1000 tickets are loaded unless allTickets is set; Count runs
                    // a second query on the database.
                    model.Tickets = allData.Take(1000).ToList();
                    // For example, 2500 matches give 1000 rows and true, while exactly 1000
                    // matches give false.
                    model.TicketsCountUpperThanThousand = allData.Count() > 1000;
                }
            }
            else if (report.ReportType == ReportTypeEnum.GroupBy) //Type report agregační
            {
                //Nastaveni sortovani s GroupBy
                var rc = report.ReportColumns.Where(x => x.Sort).FirstOrDefault();
                string s = "";
                // The first column marked Sort picks the expression; if there is none, or its type
                // has no entry in sort, the sort string stays empty.
                if (rc != null && sort.ContainsKey(rc.ColumnFieldType))
                {
                    s = sort.FirstOrDefault(fr => fr.Key == rc.ColumnFieldType).Value;
                    if (rc.SortDesc)
                    {
                        s += " DESC";
                    }
                    else
                    {
                        s += " ASC";
                    }
                }
                //pridani agrega funkci ktere jsou vybrany
                model.ReportColumnsOnlyAggregationFunction = _reportService.WhereReportColumnsOnlyAggregationFunction(report.ReportColumns.ToList());

                // Columns without an aggregation function serve as the grouping keys; a null
                // result leaves TicketsGroup null and the list and count unset.
                var b = _reportService.GroupReport(allData, _reportService.WhereReportColumnsWithoutAggregationFunction(report.ReportColumns.ToList()), s, report.ReportColumns.ToList());
                model.TicketsGroup = null;
                if (b != null)
                {
                    model.TicketsGroup = b;
                    // The list is loaded once, so the count needs no further query.
                    model.TicketsGroupList = ((IQueryable<object>)b).ToList();
                    model.TicketsGroupCount = model.TicketsGroupList.Count;
                } 
            }
            
            else if (report.ReportType == ReportTypeEnum.Time) //Type report TimeGraph
            {
                FillModeForTimeGraph(report, model, allData);
            }
            
            return PartialView(model);
        }
        #endregion

        private IQueryable GetData(IEnumerable<TimeObject> emptyTableQueryYear, List<TimeObject> queryData)
        {
            // This is a left join: each key of the empty table is kept, and a key missing from
            // queryData gets an empty ticket list, so gaps in time show as empty points. If
            // queryData repeats a key, that key appears more than once.
            return (from e in emptyTableQueryYear
                    join realData in queryData on new { e.Key } equals new { realData.Key } into g
                    from realDataJoin in g.DefaultIfEmpty()
                    select new TimeObject
                    {
                        Key = e.Key,
                        Value = realDataJoin != null ? realDataJoin.Value : new List<TicketListResult>()
                    }).AsQueryable();
        }
    }
}
