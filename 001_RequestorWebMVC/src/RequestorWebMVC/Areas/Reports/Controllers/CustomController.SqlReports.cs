/*
 * Shows, approves and exports custom reports. Each action loads a report definition by id and
 * builds SQL text, either from the selected columns over a v_ view or from the definition's stored
 * query. It then has the report service fill a list of dynamic rows and a list of column headings.
 * When a report has a pending approval, RunReport and both exports read a same-named table in the
 * ReportHistory schema filtered by report id instead; Approval rebuilds that table. The exports
 * pass the rows to RequestorReportBuilder and write the file to the HTTP response, and private
 * helpers check identifiers, build header captions and compute grand sums.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using RequestorWebMVC.Models;
using Requestor.Application.Security.Intefaces;
using Requestor.Application.Interfaces.Administration;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Interfaces.Request;
using Requestor.Domain.Model.Entities.Administration;
using Requestor.Application.Security.Permissioning;
using Requestor.Application.Interfaces.Reporting;
using Requestor.Infrastructure.Repository.EF;
using Requestor.Application.Interfaces.Generic;
using System;
using System.Web;
using Requestor.Domain.Enumerations;
using System.Web.UI;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Xml.Linq;
using Newtonsoft.Json;
using Requestor.Application.Core.Reporting.Reports;
using Requestor.Domain.Model.Entities.Request;
using System.Text;
using Requestor.Application.Security;
using Requestor.Application.Core.License;
using Requestor.Application.Shared.Caching;
using ReportDynamic = Requestor.Application.Core.Reporting.Reports.ReportDynamic;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    [RequestorModuleAuthorize]
    [ExtendedAuthorize]
    public partial class CustomController : Controller
    {
        /// <summary>
        /// Renders the ReportDynamic view. Both branches build the same query and differ only in
        /// the lazy flag passed to ReportDynamic and in the extra grouping and where arguments sent
        /// to GetLiveReportData.
        /// </summary>
        public ActionResult RunReport(int id)
        {
            //Get the ReportDefinition
            var reportService = ServiceFactory.GetService<Core.Reporting.Services.ReportService>();
            // The definition supplies the table name, the columns, the data-source mode, the
            // approval state and the FromG2/FromG3 values passed on to the service.
            var reportDefinition = reportService.GetCustomReportsDataById(id);

            var tableName = reportDefinition.TableName;

            //Get the columns associated
            var columns = reportDefinition.ReportColumns.ToList();

            //Set Column Headers
            List<string> columnHeadings = new List<string>();

            //Retrieve the report data
            List<dynamic> objData = new List<dynamic>();

            // FromDate and ToDate are parsed directly, because DateTime.TryParse returns false on
            // null. PeriodicFrom and PeriodicTo check for null first, with the same result. Any
            // unparsable value, such as "abc", becomes null rather than an error.
            DateTime? fromDate, toDate, periodicFrom, periodicTo;
            var fromDateQueryString = Request.QueryString["FromDate"];

            if (DateTime.TryParse(fromDateQueryString, out DateTime pFromDate))
                fromDate = pFromDate;
            else
                fromDate = null;

            var toDateQueryString = Request.QueryString["ToDate"];

            if (DateTime.TryParse(toDateQueryString, out DateTime pToDate))
                toDate = pToDate;
            else
                toDate = null;

            var periodicFromQueryString = Request.QueryString["PeriodicFrom"];

            if (periodicFromQueryString != null)
            {
                // Parse to DateTime
                if (DateTime.TryParse(periodicFromQueryString, out DateTime pPeriodicFrom))
                    periodicFrom = pPeriodicFrom;
                else
                    periodicFrom = null;
            }
            else
                periodicFrom = null;

            var periodicToQueryString = Request.QueryString["PeriodicTo"];

            if (periodicToQueryString != null)
            {
                // Parse to DateTime
                if (DateTime.TryParse(periodicToQueryString, out DateTime pPeriodicTo))
                    periodicTo = pPeriodicTo;
                else
                    periodicTo = null;
            }
            else
                periodicTo = null;

            // IfNullOrEmpty supplies ALWAYS when the profile setting is null or empty. With ALWAYS
            // the report is loaded eagerly with only the date range; any other value takes the
            // lazy path below.
            if (ProfileService.GetLastReportFiltersApply().IfNullOrEmpty(RequestorConstants.ALWAYS) == RequestorConstants.ALWAYS)
            {
                // Field names are de-duplicated and joined with ", ", so fields A, B, A give "A,
                // B". With no columns, Aggregate throws InvalidOperationException.
                var selectColumns = columns.Select(x => x.RequestColumn.FieldName).Distinct().Aggregate((x, y) => $"{x}, {y}");

                string query = string.Empty;

                // UseAsDataSource is compared through its string form. Only "No" builds the SELECT
                // over dbo.v_{tableName}; any other value uses the definition's own Query.
                if (String.Equals(reportDefinition.UseAsDataSource.ToString(), "No"))
                    query = $"SELECT {selectColumns} from dbo.v_{tableName}";
                else
                    query = reportDefinition.Query;

                // A pending approval overrides the query just built, so rows come from the stored
                // snapshot instead of the live view.
                if (reportService.ReportHasPendingApproval(reportDefinition.Id))
                {
                    // For tableName "Orders" and Id 7 this gives: select * from
                    // [ReportHistory].[Orders] where ReportId = 7.
                    query = $"select * from [ReportHistory].[{ tableName }] where ReportId = {reportDefinition.Id.ToString()}";
                    reportService.GetHistoricalLiveReportData(columns, objData, columnHeadings, reportDefinition.FromG2, reportDefinition.FromG3, query);
                    // Returns before GetTableFieldTypes, which only the live-data call needs.
                    return View(new ReportDynamic(reportDefinition, false, objData, columnHeadings, columns, fromDate, toDate, periodicFrom, periodicTo));
                }

                // Column types of the source table are handed to GetLiveReportData together with
                // the optional date range.
                var tableColumnTypes = reportService.GetTableFieldTypes(tableName);

                // GetLiveReportData fills objData and columnHeadings in place; both lists start
                // empty and are later handed to the view model.
                reportService.GetLiveReportData(columns, objData, columnHeadings, reportDefinition.FromG2, reportDefinition.FromG3, query, tableColumnTypes, fromDate, toDate);

                return View(new ReportDynamic(reportDefinition, false, objData, columnHeadings, columns, fromDate, toDate, periodicFrom, periodicTo));
            }
            else
            {
                // Execute Lazy Report

                var whereParameters = Request.QueryString["WhereParameters"] ?? null;

                // Convert.ToString turns a missing GroupingItemType into null. Both null and empty
                // fall back to GroupingItemType.None, and ToEnum also receives None as its
                // default.
                var groupByTimeQueryString = Convert.ToString(Request.QueryString["GroupingItemType"]);
                var groupByTime = !String.IsNullOrEmpty(groupByTimeQueryString) ? groupByTimeQueryString.ToEnum(GroupingItemType.None) : GroupingItemType.None;
                var selectColumns = columns.Select(x => x.RequestColumn.FieldName).Distinct().Aggregate((x, y) => $"{x}, {y}");
                string query = string.Empty;

                if (String.Equals(reportDefinition.UseAsDataSource.ToString(), "No"))
                    query = $"SELECT {selectColumns} from dbo.v_{tableName}";
                else
                    query = reportDefinition.Query;

                // Same snapshot override as the eager branch; the only difference is that
                // ReportDynamic receives true for the lazy flag.
                if (reportService.ReportHasPendingApproval(reportDefinition.Id))
                {
                    query = $"select * from [ReportHistory].[{ tableName }] where ReportId = {reportDefinition.Id.ToString()}";
                    reportService.GetHistoricalLiveReportData(columns, objData, columnHeadings, reportDefinition.FromG2, reportDefinition.FromG3, query);
                    return View(new ReportDynamic(reportDefinition, true, objData, columnHeadings, columns, fromDate, toDate, periodicFrom, periodicTo));
                }

                var tableColumnTypes = reportService.GetTableFieldTypes(tableName);

                // Beyond the eager call, this passes a null row count, false, the time grouping
                // and the raw WhereParameters text from the query string.
                reportService.GetLiveReportData(columns, objData, columnHeadings, reportDefinition.FromG2, reportDefinition.FromG3, query, tableColumnTypes, fromDate, toDate, null, false, groupByTime, whereParameters);

                return View(new ReportDynamic(reportDefinition, true, objData, columnHeadings, columns, fromDate, toDate, periodicFrom, periodicTo));
            }
        }

        /// <summary>
        /// Requires a POST with a valid anti-forgery token. Only the exact, case-sensitive text
        /// "DECLINE" rejects; any other approvemode value approves.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Approval(int id, string approvemode)
        {
            //Get the ReportDefinition
            var reportService = ServiceFactory.GetService<Core.Reporting.Services.ReportService>();
            var reportDefinition = reportService.GetCustomReportsDataById(id);

            var tableName = reportDefinition.TableName;

            //Get the columns associated
            var columns = reportDefinition.ReportColumns.ToList();

            //Set Column Headers
            List<string> columnHeadings = new List<string>();

            //Retrieve the report data
            List<dynamic> objData = new List<dynamic>();

            // The query is built before the mode check but is used only on the approval path, as
            // the source for the historical snapshot.
            var selectColumns = columns.Select(x => x.RequestColumn.FieldName).Distinct().Aggregate((x, y) => $"{x}, {y}");

            string query = string.Empty;

            if (String.Equals(reportDefinition.UseAsDataSource.ToString(), "No"))
                query = $"SELECT {selectColumns} from dbo.v_{tableName}";
            else
                query = reportDefinition.Query;

            if (approvemode == "DECLINE")
            {
                // Declining removes any ReportHistory data kept for this report before the decline
                // notice goes out.
                reportService.ForceHistoricalCleanup(reportDefinition.Id, "ReportHistory", tableName);
                //Send Notification of Decline
                reportService.SendNoticeReportDefinitionDeclined(reportDefinition.ReportApproval);
                return Json("Report definition was disapproved. All associated historical data and tables have been removed if applicable.", JsonRequestBehavior.AllowGet);
            }

            // Cleanup runs before generation, so re-approving a report replaces its snapshot
            // rather than adding a second set of rows for the same ReportId.
            reportService.ForceHistoricalCleanup(reportDefinition.Id, "ReportHistory", tableName);

            // Copies the query results into ReportHistory.{tableName}; this is the table the other
            // actions read while approval is pending.
            reportService.GenerateHistoricalReportData(id, columns, objData, columnHeadings, reportDefinition.FromG2, reportDefinition.FromG3, query, "ReportHistory", tableName, false);
            // The report is marked approved only after the snapshot is written, and the approval
            // notice is sent last.
            reportService.MarkReportDefinitionApproved(reportDefinition.Id);

            //Send Notification of Approval
            reportService.SendNoticeReportDefinitionApproved(reportDefinition.ReportApproval);

            return Json("Report data preparation has been completed and its ready for generation.", JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Streams a PDF straight into Response and returns nothing. A lazy report reuses
        /// RunReport's query rules plus an optional year filter, while an eager report uses a plain
        /// column list with the FromDate/ToDate range.
        /// </summary>
        public void ExportReportToPdf(string tableName, string reportId, int? rowCount, bool? runTimeReport, int? pageNumber, string orientation, FormCollection fCollection, int? pageSize, string expQueryStr, string expGDate, bool? lazyReport)
        {
            // The table name is placed directly in SQL text, so anything other than letters,
            // digits and underscores ends the request with an empty response.
            if (!IsSafeSqlName(tableName))
                return;

            //Service
            var reportService = ServiceFactory.GetService<Core.Reporting.Services.ReportService>();
            // Convert.ToInt32 gives 0 for a null reportId and throws FormatException for
            // non-numeric text.
            var reportKey = Convert.ToInt32(reportId);
            // Only the millisecond part of the clock (0 to 999) goes into the name, for example
            // Requestor_Custom_Report_482.pdf.
            var dateTime = DateTime.Now.Millisecond;
            string fileName = $"Requestor_Custom_Report_{dateTime}.pdf";
            //Get the columns associated
            var columns = reportService.ListCustomReportColumnsById(reportKey).ToList();
            var reportDef = reportService.GetCustomReportsDataById(reportKey);
            List<dynamic> objData = new List<dynamic>();
            //Setup Report Builder
            string query;
            string[] columnHeadings;

            //Apply filters to query within the object list
            if (!lazyReport.GetValueOrDefault())
            {
                List<string> columnHeadingslist = new List<string>();

                // Eager path: the column types and the parsed date range feed GetLiveReportData,
                // just as in RunReport.
                var tableColumnTypes = reportService.GetTableFieldTypes(tableName);

                DateTime? fromDate, toDate;

                var fromDateQueryString = Request.QueryString["FromDate"];

                // Same parsing as RunReport: a missing or unparsable value becomes a null bound.
                if (fromDateQueryString != null)
                {
                    // Parse to DateTime
                    if (DateTime.TryParse(fromDateQueryString, out DateTime pFromDate))
                        fromDate = pFromDate;
                    else
                        fromDate = null;
                }
                else
                    fromDate = null;

                var toDateQueryString = Request.QueryString["ToDate"];

                if (toDateQueryString != null)
                {
                    // Parse to DateTime
                    if (DateTime.TryParse(toDateQueryString, out DateTime pToDate))
                        toDate = pToDate;
                    else
                        toDate = null;
                }
                else
                    toDate = null;

                // Unlike RunReport, names are not de-duplicated and are joined with "," against
                // v_{tableName} without dbo, so fields A, B give "select A,B from v_Orders".
                query = $"select {columns.Select(x => x.RequestColumn.FieldName).Aggregate((x, y) => x + "," + y)} from v_{tableName}";

                if (reportService.ReportHasPendingApproval(reportDef.Id))
                {
                    query = $"select * from [ReportHistory].[{ tableName }] where ReportId = {reportDef.Id.ToString()}";
                    // The snapshot read here uses the overload that takes the schema and table
                    // name, not the FromG2/FromG3 values.
                    reportService.GetHistoricalLiveReportData(columns, objData, columnHeadingslist, "ReportHistory", tableName, query, true);
                }
                else
                    reportService.GetLiveReportData(columns, objData, columnHeadingslist, reportDef.FromG2, reportDef.FromG3, query, tableColumnTypes, fromDate, toDate, rowCount);

                // Headings are collected by the service call, so they are converted to an array
                // only after the data has been read.
                columnHeadings = columnHeadingslist.ToArray();
            }
            else
            {
                List<string> columnHeadingslist = new List<string>();

                //Get the values from the data report method the same as excel

                var selectColumns = columns.Select(x => x.RequestColumn.FieldName).Distinct().Aggregate((x, y) => $"{x}, {y}");

                // Lazy path: the base query follows the same UseAsDataSource rule as RunReport.
                if (String.Equals(reportDef.UseAsDataSource.ToString(), "No"))
                    query = $"SELECT {selectColumns} from dbo.v_{tableName}";
                else
                {
                    query = reportDef.Query;
                }

                // The last four characters of expQueryStr are read as a year when they are
                // numeric; "Sales2019" gives 2019, while "abc" or "Sales" leaves it null.
                int? lastFourDate = null;

                if (!string.IsNullOrEmpty(expQueryStr) && expQueryStr.Length >= 4 && Int32.TryParse(expQueryStr.Substring(expQueryStr.Length - 4), out int queryYear))
                    lastFourDate = queryYear;

                // A null year counts as 0, which never equals the current year. So a non-empty
                // expQueryStr without a year still enters this block and reaches the else branch.
                if ((!(expQueryStr.IsNullOrEmpty())) && (lastFourDate.GetValueOrDefault() != DateTime.Now.Year))
                {
                    // With a parsed past year, for example 2019, this appends " WHERE {expGDate} =
                    // 2019" once the form holds a value for that field and the field name passes
                    // IsSafeSqlName.
                    if (lastFourDate != null && lastFourDate.GetValueOrDefault() != DateTime.Now.Year)
                    {
                        var lazyYear = fCollection[expGDate];

                        if (lazyYear != null && IsSafeSqlName(expGDate))
                            query += $" WHERE {expGDate} = {lastFourDate}";
                    }
                    else
                    {
                        // Without a parsed year, the year comes from the posted form value
                        // instead. Single quotes are doubled so the value stays one SQL string
                        // literal.
                        var lazyYear = fCollection[expGDate];

                        // Style 101 reads the text as mm/dd/yyyy, so "03/15/2020" filters on 2020.
                        if (lazyYear != null && IsSafeSqlName(expGDate))
                            query += $" WHERE {expGDate} = DATEPART(yyyy, CONVERT(datetime, '{lazyYear.Replace("'", "''")}', 101))";
                    }

                }

                // The snapshot, when present, replaces the filtered query entirely, so the year
                // filter does not apply to it.
                if (reportService.ReportHasPendingApproval(reportDef.Id))
                {
                    query = $"select * from [ReportHistory].[{ tableName }] where ReportId = {reportDef.Id.ToString()}";
                    reportService.GetHistoricalLiveReportData(columns, objData, columnHeadingslist, "ReportHistory", tableName, query, true, null);
                }
                else
                    reportService.GetLeanLiveReportDataViaSqlResult(tableName, columns, objData, columnHeadingslist, reportDef.FromG2, reportDef.FromG3, query, reportDef.G2Level, reportDef.G3Level);

                // Both branches leave columnHeadings set, as the builder setup below requires.
                columnHeadings = columnHeadingslist.ToArray();
            }
            //Report Generator
            Requestor_Report_Builder.RequestorReportBuilder reportBuilder = new Requestor_Report_Builder.RequestorReportBuilder();

            // Grand sums are built only for job-cost reports with TransposeHeaderGrand set.
            // Because && short-circuits, the bool cast is evaluated only when JobCostReport is
            // true.
            List<Sum> Sums = new List<Sum>();

            if (reportDef.JobCostReport && (bool)reportDef.TransposeHeaderGrand)
                Sums = GenerateSumTable(objData, columns);

            // PDF widths are the stored ColumnWidth times 100, so a width of 2 becomes 200; the
            // Excel export passes widths unscaled. Masks, alignments and sums are passed column by
            // column in the same order as columns.
            reportBuilder.SetupReport(columnHeadings, columns.Select(x => x.ColumnWidth * 100).ToArray(), columns.Select(x => x.ColumnMask).ToArray(), objData, null, columns.Select(x => Convert.ToString(x.ColumnAlignment)).ToArray(), true, Sums);

            //Generate Report
            Response.Buffer = true;
            // Headers are set before GeneratePDF writes to OutputStream, so the download is
            // uncached and saved as an attachment under fileName.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.ContentType = "application/pdf";
            Response.AddHeader("Content-Transfer-Encoding", "binary");
            Response.AddHeader("Content-Disposition", $"attachment; filename={fileName}");

            //Page Settings
            int pageNum = 1;

            // The page number comes from the viewer's query parameter and is 1 when that parameter
            // is missing or not an integer.
            if (Int32.TryParse(Request.QueryString["ReportViewer1_p-params"], out int val))
                pageNum = val;

            // Null or empty orientation defaults to Landscape.
            if (string.IsNullOrEmpty(orientation))
                orientation = "Landscape";

            string pName = reportDef.Name;
            string groupByText = string.Empty;
            string fromDateText = string.Empty;
            string toDateText = string.Empty;

            // The caption uses the column with the highest GroupingType. If no column has
            // grouping, FirstOrDefault gives null and the caption is null.
            groupByText = GetGroupByString(columns.Where(w => w.GroupingType != null).OrderByDescending(g => g.GroupingType).FirstOrDefault());
            // Both date captions use the column whose GenericList has the highest ListCode; they
            // stay null unless that column is a DateTime field.
            toDateText = GetDateToString(columns.Where(w => w.RequestColumn.GenericList != null).OrderByDescending(g => g.RequestColumn.GenericList.ListCode).FirstOrDefault());
            fromDateText = GetDateFromString(columns.Where(w => w.RequestColumn.GenericList != null).OrderByDescending(g => g.RequestColumn.GenericList.ListCode).FirstOrDefault());

            // The report name and the three captions form the PDF header; runTimeReport defaults
            // to false, so the flag passed is true unless runTimeReport is explicitly true.
            reportBuilder.GeneratePDF(Response.OutputStream, orientation, pName, fromDateText, toDateText, groupByText, !runTimeReport.GetValueOrDefault(), 0, -1, pageNum, null, 1000);
        }

        /// <summary>
        /// Builds the Excel file the same way as the PDF export, then writes it to disk, copies it
        /// into Response and deletes it. The grand-sum list is built but not passed to SetupReport
        /// here.
        /// </summary>
        public void ExportReportToExcel(string tableName, string reportId, int? rowCount, bool? runTimeReport, int? pageNumber, string orientation, FormCollection fCollection, int? pageSize, string expQueryStr, string expGDate, bool? lazyReport = null)
        {
            if (!IsSafeSqlName(tableName))
                return;

            //Service
            var reportService = ServiceFactory.GetService<Core.Reporting.Services.ReportService>();
            // Same parsing as the PDF export: a null reportId becomes 0.
            var reportKey = Convert.ToInt32(reportId);
            // The timestamp pattern gives a 14-digit, second-resolution suffix in the file name.
            var dateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string fileName = $"Requestor_Custom_Report_{dateTime}.xlsx";
            //Get the columns associated
            var columns = reportService.ListCustomReportColumnsById(reportKey).ToList();
            var reportDef = reportService.GetCustomReportsDataById(reportKey);

            List<dynamic> objData = new List<dynamic>();
            //Setup Report Builder
            string[] columnHeadings;
            string query;

            if (!lazyReport.GetValueOrDefault())
            {
                List<string> columnHeadingslist = new List<string>();

                // Unlike the PDF export, the query is built before the dates are parsed; the order
                // makes no difference, since neither step reads the other.
                var tableColumnTypes = reportService.GetTableFieldTypes(tableName);

                // Same plain column list as the PDF export, comma-joined without de-duplication,
                // over v_{tableName}.
                query = $"select {columns.Select(x => x.RequestColumn.FieldName).Aggregate((x, y) => x + "," + y)} from v_{tableName}";

                //Apply filters to query within the object list
                DateTime? fromDate, toDate;

                var fromDateQueryString = Request.QueryString["FromDate"];

                if (fromDateQueryString != null)
                {
                    // Parse to DateTime
                    if (DateTime.TryParse(fromDateQueryString, out DateTime pFromDate))
                        fromDate = pFromDate;
                    else
                        fromDate = null;
                }
                else
                    fromDate = null;

                var toDateQueryString = Request.QueryString["ToDate"];

                if (toDateQueryString != null)
                {
                    // Parse to DateTime
                    if (DateTime.TryParse(toDateQueryString, out DateTime pToDate))
                        toDate = pToDate;
                    else
                        toDate = null;
                }
                else
                    toDate = null;

                // The snapshot read mirrors the PDF export, and GetLiveReportData is called here
                // without a row count.
                if (reportService.ReportHasPendingApproval(reportDef.Id))
                {
                    query = $"select * from [ReportHistory].[{ tableName }] where ReportId = {reportDef.Id.ToString()}";
                    reportService.GetHistoricalLiveReportData(columns, objData, columnHeadingslist, "ReportHistory", tableName, query, true);
                }
                else
                    reportService.GetLiveReportData(columns, objData, columnHeadingslist, reportDef.FromG2, reportDef.FromG3, query, tableColumnTypes, fromDate, toDate);

                columnHeadings = columnHeadingslist.ToArray();
            }
            else
            {
                List<string> columnHeadingslist = new List<string>();

                //Get the values from the data report method the same as excel

                var selectColumns = columns.Select(x => x.RequestColumn.FieldName).Distinct().Aggregate((x, y) => $"{x}, {y}");

                if (String.Equals(reportDef.UseAsDataSource.ToString(), "No"))
                    query = $"SELECT {selectColumns} from dbo.v_{tableName}";
                else
                {
                    query = reportDef.Query;
                }

                int? lastFourDate = null;

                if (!string.IsNullOrEmpty(expQueryStr) && expQueryStr.Length >= 4 && Int32.TryParse(expQueryStr.Substring(expQueryStr.Length - 4), out int queryYear))
                    lastFourDate = queryYear;

                if ((!(expQueryStr.IsNullOrEmpty())) && (lastFourDate.GetValueOrDefault() != DateTime.Now.Year))
                {
                    if (lastFourDate != null && lastFourDate.GetValueOrDefault() != DateTime.Now.Year)
                    {
                        var lazyYear = fCollection[expGDate];

                        if (lazyYear != null && IsSafeSqlName(expGDate))
                            query += $" WHERE {expGDate} = {lastFourDate}";
                    }
                    else
                    {
                        var lazyYear = fCollection[expGDate];

                        if (lazyYear != null && IsSafeSqlName(expGDate))
                            query += $" WHERE {expGDate} = DATEPART(yyyy, CONVERT(datetime, '{lazyYear.Replace("'", "''")}', 101))";
                    }

                }

                if (reportService.ReportHasPendingApproval(reportDef.Id))
                {
                    query = $"select * from [ReportHistory].[{ tableName }] where ReportId = {reportDef.Id.ToString()}";
                    reportService.GetHistoricalLiveReportData(columns, objData, columnHeadingslist, "ReportHistory", tableName, query, true, null);
                }
                else
                    reportService.GetLeanLiveReportDataViaSqlResult(tableName, columns, objData, columnHeadingslist, reportDef.FromG2, reportDef.FromG3, query, reportDef.G2Level, reportDef.G3Level);

                columnHeadings = columnHeadingslist.ToArray();

            }
            // The lazy branch above repeats the PDF export's year-filter logic line for line.
            Requestor_Report_Builder.RequestorReportBuilder reportBuilder = new Requestor_Report_Builder.RequestorReportBuilder();

            // GenerateSumGrandTable runs under the same job-cost and TransposeHeaderGrand
            // condition as in the PDF export.
            List<SumGrand> Sums = new List<SumGrand>();

            if (reportDef.JobCostReport && (bool)reportDef.TransposeHeaderGrand)
                Sums = GenerateSumGrandTable(objData, columns);

            // Widths here are the raw ColumnWidth values, and no sums argument is given.
            reportBuilder.SetupReport(columnHeadings, columns.Select(x => x.ColumnWidth).ToArray() , columns.Select(x => x.ColumnMask).ToArray(), objData, null, columns.Select(x => Convert.ToString(x.ColumnAlignment)).ToArray(), true);
            //Generate Excel Report to save to disk
            reportBuilder.GenerateExcel(fileName, "c:\\", reportDef.Name);

            //Read the file
            var fs = new System.IO.FileStream(@"C:\" + fileName, System.IO.FileMode.Open);

            // The FileStream is opened on the file GenerateExcel just wrote to the C: root under
            // the same fileName.
            System.IO.BufferedStream bufferedStream = new System.IO.BufferedStream(fs);

            //Output Dump to screen
            Response.AddHeader("content-disposition", "attachment; filename=" + fileName);
            Response.ContentType = "application/octet-stream";

            // Copies the file one byte at a time, with the loop bounded by the stream length read
            // up front.
            for (long i = 0; i < bufferedStream.Length; i++)
            {
                Response.OutputStream.WriteByte((byte)bufferedStream.ReadByte());
            }

            // Closing the BufferedStream also closes the FileStream under it; the handle must be
            // released before the file can be deleted.
            bufferedStream.Close();

            // Deletes the temporary file so repeated exports do not leave copies on disk.
            System.IO.File.Delete("c:\\" + fileName);

        }

        #region Private methods

        /// <summary>
        /// Checks that a name can be placed in a query as a table or column name
        /// </summary>
        private static bool IsSafeSqlName(string name)
        {
            // Returns false for null or empty text. Any character other than a letter, digit or
            // underscore also fails, so "Orders_2" passes while "dbo.Orders" and "a b" do not.
            return !string.IsNullOrEmpty(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        /// <summary>
        /// Gets the group by string
        /// </summary>
        private static string GetGroupByString(ReportColumn tempVar)
        {
            // Returns null when no column has a grouping type, and the PDF header then has no
            // group-by text.
            if (tempVar != null)
            {
                // Grouping type 11 is captioned with the column's field name rather than an enum
                // name.
                if (tempVar.GroupingTypeId == 11)
                {
                    return "GROUPING BY " + tempVar.RequestColumn.FieldName;
                }
                else
                {
                    // JOBCOST is shown by its bare enum name. Every other type becomes "GROUPING
                    // BY " plus the enum name.
                    if ((GroupingItemType)tempVar.GroupingTypeId == GroupingItemType.JOBCOST)
                    {
                        return GroupingItemType.JOBCOST.ToString();
                    }
                    else
                    {
                        return "GROUPING BY " + ((GroupingItemType)tempVar.GroupingTypeId).ToString();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the date from string
        /// </summary>
        private string GetDateFromString(ReportColumn tempVar)
        {
            // Non-date columns and a null column give null, so the PDF omits the from-date
            // caption.
            if (tempVar != null && tempVar.ColumnFieldType == ColumnFieldEnum.DateTime)
            {
                ListDelegates listDelegate = new ListDelegates();
                // The caption is the list code, a colon and the item name that
                // GetListItemNameByCode returns for the raw FromDate query value.
                return tempVar.RequestColumn.GenericList.ListCode + ": " + listDelegate.GetListItemNameByCode(tempVar.RequestColumn.GenericList.ListCode, Request.QueryString["FromDate"]);
            }
            return null;
        }


        /// <summary>
        /// Gets the date To string
        /// </summary>
        private string GetDateToString(ReportColumn tempVar)
        {
            // Mirror of GetDateFromString, but it looks up the ToDate query value.
            if (tempVar != null && tempVar.ColumnFieldType == ColumnFieldEnum.DateTime)
            {
                var listDelegate = new ListDelegates();
                return tempVar.RequestColumn.GenericList.ListCode + ": " + listDelegate.GetListItemNameByCode(tempVar.RequestColumn.GenericList.ListCode, Request.QueryString["ToDate"]);
            }
            return null;
        }

        //Sum table
        private List<SumGrand> GenerateSumGrandTable(List<dynamic> objData, List<ReportColumn> columns)
        {
            // Works on a copy so that removing columns below leaves the caller's list, which is
            // also used for the report layout, unchanged.
            List<ReportColumn> columnsCopy = new List<ReportColumn>();
            List<SumGrand> Sums = new List<SumGrand>();

            //populate columns copy
            foreach (var item in columns)
            {
                columnsCopy.Add(item);
            }

            //remove date types
            while (columnsCopy.Count() > 0)
            {
                // Removes DateTime columns one per pass until none remain. When a YEAR column is
                // found, the DateTime column with the lowest ColumnHeader is also removed in the
                // same pass.
                var temp = columnsCopy.Where(fr => fr.ColumnFieldType == ColumnFieldEnum.DateTime).FirstOrDefault();
                if (temp == null)
                    break;

                if (temp.RequestColumn.GenericList.ListCode == DateCode.YEAR)
                {
                    columnsCopy.Remove(temp);

                    var pickDate = columnsCopy.Where(fr => fr.ColumnFieldType == ColumnFieldEnum.DateTime).OrderBy(year => year.ColumnHeader).FirstOrDefault();

                    if (pickDate != null)
                    {
                        columnsCopy.Remove(pickDate);
                    }
                }
                else
                {
                    columnsCopy.Remove(temp);
                }
            }

            //remove number types
            while (columnsCopy.Count() > 0)
            {
                // Number columns are removed too, so only columns of other field types stay in
                // columnsCopy and get SumGrand entries.
                var temp = columnsCopy.Where(fr => fr.ColumnFieldType == ColumnFieldEnum.Number).FirstOrDefault();
                if (temp == null)
                    break;

                columnsCopy.Remove(temp);
            }

            // prevItem only marks whether the first row has been seen; after the first row it is
            // never read again.
            object prevItem = null;

            foreach (var item in objData)
            {
                // The first row seeds one entry per remaining column with its GroupingID set to
                // that row's key. Each row must expose a key member and an indexer by field name.
                if (prevItem == null)
                {
                    prevItem = item;

                    foreach (var column in columnsCopy)
                    {
                        var sum = new SumGrand();

                        //assign item key
                        sum.GroupingID = item.key;

                        //assign variable
                        sum.GroupBy = column.RequestColumn.FieldName;

                        //assign value
                        sum.SumValue = Convert.ToDecimal(item[column.RequestColumn.FieldName]);

                        Sums.Add(sum);
                    }

                }
                else
                {
                    foreach (var column in columnsCopy)
                    {
                        var sum = new SumGrand();

                        //iterate through sum and decide if continue or reset                  
                        var prev = item[column.RequestColumn.FieldName];

                        var numBuff = 0;
                        // Finds the GroupingID of the lowest-GroupRowNumber entry for this field.
                        // The first row gave every field an entry, so a match always exists.
                        var x = Sums.Where(c => c.GroupBy == column.RequestColumn.FieldName).OrderBy(c => c.GroupRowNumber).FirstOrDefault().GroupingID;

                        // When the row's key matches that GroupingID, the row value is stored as
                        // is, without adding anything.
                        if (x == item.key)
                        {
                            sum.GroupingID = item.key;
                            sum.GroupBy = column.RequestColumn.FieldName;
                            sum.SumValue = Convert.ToDecimal(prev);

                            foreach (var elem in Sums)
                            {
                                // GroupRowNumber becomes the largest count of entries that share
                                // one GroupingID. For example, with three entries of ID 5 and one
                                // of ID 6, it is 3.
                                int value = Sums.Count(i => i.GroupingID == elem.GroupingID);

                                if (value > numBuff)
                                    numBuff = value;
                            }

                            sum.GroupRowNumber = numBuff;
                        }
                        else
                        {
                            // Otherwise it looks for an entry whose GroupedBy equals this row's
                            // value, so an earlier total can be carried forward.
                            var temp = Sums.Where(w => w.GroupedBy.Equals(item[column.RequestColumn.FieldName])).FirstOrDefault();


                            // temp2 stays 0 unless the first entry of the matched group has this
                            // GroupedBy value and belongs to a different key; then that entry's
                            // SumValue is added.
                            decimal temp2 = 0;
                            if (temp != null)
                            {
                                if ((Sums.Where(c => c.GroupingID == temp.GroupingID).FirstOrDefault().GroupedBy).Equals(item[column.RequestColumn.FieldName]))
                                {
                                    if ((Sums.Where(c => c.GroupingID == temp.GroupingID).FirstOrDefault().GroupingID) != item.key)
                                    {
                                        temp2 = Sums.Where(c => c.GroupingID == temp.GroupingID).FirstOrDefault().SumValue;
                                    }

                                }

                            }

                            sum.GroupingID = item.key;
                            sum.GroupBy = column.RequestColumn.FieldName;
                            // For example, a row value of 40 with a carried total of 60 stores 100
                            // under this row's key.
                            sum.SumValue = Convert.ToDecimal(prev) + temp2;

                            foreach (var elem in Sums)
                            {
                                int value = Sums.Count(i => i.GroupingID == elem.GroupingID);

                                if (value > numBuff)
                                    numBuff = value;
                            }

                            sum.GroupRowNumber = numBuff;
                        }

                        // Each entry is appended as soon as it is built, so later columns and rows
                        // see it in their lookups and row-number counts.
                        Sums.Add(sum);

                    }
                }

            }


            // The list holds one entry per remaining column for every row, in row order.
            return Sums;
        }

        #endregion

    }
}
