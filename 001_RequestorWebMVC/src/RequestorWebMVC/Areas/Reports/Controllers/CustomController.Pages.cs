/*
 * Serves the report list and the report editor. Index renders the whole page and ReloadReportGroup
 * only the groups, both from ReportList. New and Edit share the "New" view: their GET actions fill
 * a ReportModel, and their POST actions send add-column, delete-column and invalid posts back
 * through ReportForm, saving only a valid post with neither, then redirecting to Index with that
 * report selected. ReportFromModel turns the posted model into a Report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    /// <summary>
    /// The pages of the custom reports that the area's Index view reaches: the list of report groups
    /// with their reports, and defining, editing and deleting a report.
    /// </summary>
    public partial class CustomController : Controller
    {
        /// <summary>
        /// id selects a report on the list; null selects none.
        /// </summary>
        public ActionResult Index(int? id)
        {
            return View(ReportList(id));
        }

        public PartialViewResult ReloadReportGroup()
        {
            return PartialView("_ReportGroups", ReportList(null));
        }

        public ActionResult New(int? reportType)
        {
            var model = new ReportModel();
            // Without reportType the ReportModel's own ReportType stands.
            if (reportType.HasValue)
                model.ReportType = reportType.Value;
            // The form opens with one column, chosen by the report type.
            model.ReportColumns.Add(NewColumn((ReportTypeEnum)model.ReportType));
            FillReportModel(model);
            return View("New", model);
        }

        /// <summary>
        /// Saves a new report; addColumn and deleteColumn (its index) come back to the form with one
        /// column more or less instead.
        /// </summary>
        [HttpPost]
        public ActionResult New(ReportModel model, bool addColumn = false, int? deleteColumn = null)
        {
            // The add and delete buttons post the whole form, and they win over saving even when
            // the model is valid.
            if (addColumn || deleteColumn.HasValue || !ModelState.IsValid)
                return ReportForm(model, addColumn, deleteColumn);

            var report = ReportFromModel(model);
            _reportService.ReportAdd(report);
            _unitOfWork.SaveChanges();
            return RedirectToAction("Index", new { id = report.Id });
        }

        public ActionResult Edit(int id)
        {
            // A missing report shows an error and goes back to the list with nothing selected.
            var report = _reportService.GetReport(id);
            if (report == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.ReportsController.ReportDoesNotExist, Requestor.Domain.Model.OperationMessages.MessageType.Error);
                return RedirectToAction("Index");
            }

            // Columns are ordered by Index, the order ReportFromModel numbered them in when
            // saving.
            var model = new ReportModel
            {
                Id = report.Id,
                Name = report.Name,
                ReportType = (int)report.ReportType,
                GraphType = (int)report.ReportGraphType,
                LineGraphType = (int)report.LineGraphType,
                SelectedReportGroup = report.ReportGroupId,
                ReportColumns = report.ReportColumns.OrderBy(or => or.Index).ToList()
            };
            FillReportModel(model);
            return View("New", model);
        }

        [HttpPost]
        public ActionResult Edit(ReportModel model, bool addColumn = false, int? deleteColumn = null)
        {
            if (addColumn || deleteColumn.HasValue || !ModelState.IsValid)
                return ReportForm(model, addColumn, deleteColumn);

            // The Report built here has no Id and an empty ReportConditions list; model.Id alone
            // names the stored report.
            _reportService.ReportEdit(model.Id, ReportFromModel(model));
            _unitOfWork.SaveChanges();
            return RedirectToAction("Index", new { id = model.Id });
        }

        /// <summary>
        /// The Index page's delete link confirms and then goes to this address (GET).
        /// </summary>
        public ActionResult Delete(int id)
        {
            _reportService.DeleteReport(id);
            _unitOfWork.SaveChanges();
            return RedirectToAction("Index");
        }

        private ReportListModel ReportList(int? selectedReport)
        {
            // TicketsCount runs a count over every ticket; UsersCount comes from the cached users.
            return new ReportListModel
            {
                Groups = _reportService.ReportGroups(),
                User = MembershipR.GetUser(),
                TicketsCount = _ticketService.Query().Count(),
                UsersCount = MembershipR.GetAllCachedUsers().Count(),
                ReportsCount = _reportService.GetReportsCount(),
                SelectedReport = selectedReport
            };
        }

        private ActionResult ReportForm(ReportModel model, bool addColumn, int? deleteColumn)
        {
            // Clearing ModelState lets the view render the changed column list instead of the
            // posted values, which after a removal would reappear in the wrong rows, and drops the
            // validation errors.
            ModelState.Clear();
            if (addColumn)
                model.ReportColumns.Add(NewColumn((ReportTypeEnum)model.ReportType));
            // An index outside the list is ignored: with three columns, deleteColumn 3 or -1
            // removes nothing.
            if (deleteColumn.HasValue && deleteColumn.Value >= 0 && deleteColumn.Value < model.ReportColumns.Count)
                model.ReportColumns.RemoveAt(deleteColumn.Value);
            FillReportModel(model);
            return View("New", model);
        }

        /// <summary>
        /// A new column: a list report starts with the subject, the others with the service, which a
        /// grouped report groups and sorts by.
        /// </summary>
        private static ReportColumn NewColumn(ReportTypeEnum reportType)
        {
            return reportType == ReportTypeEnum.ListReport
                ? new ReportColumn { ColumnFieldType = ColumnFieldEnum.Subject }
                : new ReportColumn { ColumnFieldType = ColumnFieldEnum.Service, Sort = true };
        }

        private void FillReportModel(ReportModel model)
        {
            // Report and graph types have no texts among the resources; their names stand.
            model.ReportTypes = EnumSelectList<ReportTypeEnum>(model.ReportType, sl => sl.ToString());
            model.GraphTypes = EnumSelectList<ReportGraphTypeEnum>(model.GraphType, sl => sl.ToString());
            // Only the line graph types take their texts from Languages.
            model.LineGraphTypes = EnumSelectList<LineGraphTypeEnum>(model.LineGraphType, sl => Languages.GetText(sl));
            model.ReportGroups = _reportService.ReportGroups().Select(sl => new SelectListItem
            {
                Text = sl.Name,
                Value = sl.Id.ToString(),
                Selected = sl.Id == model.SelectedReportGroup
            }).ToList();
        }

        /// <summary>
        /// Value is the member's integer: a member worth 2 gets Value "2" and is selected when
        /// selected is 2.
        /// </summary>
        private static List<SelectListItem> EnumSelectList<T>(int selected, Func<T, string> text) where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Select(sl => new SelectListItem
            {
                Text = text(sl),
                Value = Convert.ToInt32(sl).ToString(),
                Selected = Convert.ToInt32(sl) == selected
            }).ToList();
        }

        private Report ReportFromModel(ReportModel model)
        {
            // A post with no columns yields a report with an empty column list.
            var columns = model.ReportColumns ?? new List<ReportColumn>();
            // Indexes are renumbered 0 to n-1 from list order, so after deleting the second of
            // three columns the former index 2 becomes 1.
            for (var i = 0; i < columns.Count; i++)
            {
                columns[i].Index = i;
            }

            // The current user becomes the owner, and ReportConditions is always set empty here.
            return new Report
            {
                Name = model.Name,
                UserProviderKey = MembershipR.GetUser().UserProviderKey,
                ReportType = (ReportTypeEnum)model.ReportType,
                ReportGraphType = (ReportGraphTypeEnum)model.GraphType,
                LineGraphType = (LineGraphTypeEnum)model.LineGraphType,
                ReportGroupId = model.SelectedReportGroup,
                ReportColumns = columns,
                ReportConditions = new List<ReportCondition>()
            };
        }
    }
}
