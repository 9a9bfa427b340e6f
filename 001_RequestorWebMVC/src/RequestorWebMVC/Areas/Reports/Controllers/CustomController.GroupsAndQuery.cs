/*
 * Handles report-group maintenance requests and builds the ticket query behind a custom report.
 * The group actions validate input, pass the work to _reportService and answer with small JSON
 * results, most of them carrying a Success flag. MakeQuery turns a report's stored conditions into
 * a chain of view rules and passes them to _ticketService.QueryForReport together with the current
 * user's key, roles and time zone. It then orders the result by the first column marked for
 * sorting. KeyName and joinStrings build a display label from the properties of a grouping key,
 * either as a short date or as comma-joined values.
 */
using LinqKit;
using Requestor.Application.Core;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorApiDataStructures;
using RequestorWebMVC.Models.Attributes;
using Trirand.Web.Mvc;
using LocalResources;

using System.Collections.Generic;
using System.Linq;
using RequestorWebMVC.Models;
using System;
using System.Web.Mvc;
using System.Reflection;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    public partial class CustomController : Controller
    {
        #region Methods

        #region Groups

        /// <summary>
        /// Method for group report update or insert
        /// </summary>
        /// <param name="id">ID of report group</param>
        /// <param name="name">Name of report group</param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult UpdateOrNewGroup(int? id, string name)
        {
            // A null or empty name is rejected with a fixed failure message before any service
            // call, so neither the update nor the insert runs.
            if (String.IsNullOrEmpty(name))
            {
                return Json(new { Success = false, Message = "Název je povinný" });
            }

            // if id is defined then update group, else insert new group
            if (id.HasValue)
            {
                // A supplied id updates that group's name; a null id falls through to the insert
                // branch, so the same action serves both the edit and the create forms.
                _reportService.UpdateReportGroup(id.Value, name);
            }
            else
            {
                _reportService.InsertReportGroup(name);
            }

            return Json(new { Success = true });
        }

        /// <summary>
        /// Method for group report deletion
        /// </summary>
        /// <param name="id">ID of report group</param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult DeleteGroup(int id)
        {
            ReportGroup group = _reportService.GetReportGroup(id);

            // A group that still holds reports is not deleted and the caller only gets Success
            // false with no message; a null or empty Reports collection counts as having no
            // reports.
            if (group.Reports != null && group.Reports.Count > 0)
            {
                return Json(new { Success = false });
            }
            else
            {
                _reportService.DeleteReportGroup(id);

                return Json(new { Success = true });
            }
        }

        /// <summary>
        /// Method for storing new order of report groups
        /// </summary>
        /// <param name="id">ID of report group</param>
        /// <param name="newPosition">New position of report group</param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult GroupsNewOrder(int id, int newPosition)
        {
            // The reordering itself happens entirely in the service; this action always answers
            // with a bare true rather than an object with a Success property.
            _reportService.ChangeReportGroupPosition(id, newPosition);

            return Json(true);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Creates printable name from object
        /// </summary>
        /// <param name="infos">object properties</param>
        /// <param name="key">object</param>
        /// <returns></returns>
        private string KeyName(PropertyInfo[] infos, object key)
        {
            string retval = "";
            // When the key has a Day property it is treated as a calendar date built from its
            // Year, Month and Day properties, so all three must be present for this branch to
            // work.
            if (infos.FirstOrDefault(fr => fr.Name == "Day") != null)
            {
                PropertyInfo year = infos.FirstOrDefault(fr => fr.Name == "Year");
                PropertyInfo month = infos.FirstOrDefault(fr => fr.Name == "Month");
                PropertyInfo day = infos.FirstOrDefault(fr => fr.Name == "Day");

                // Convert.ToInt32 lets the date parts be boxed values of any integral type; the
                // result is formatted with the current culture's short date pattern "d".
                var Date = new DateTime(Convert.ToInt32(year.GetValue(key)), Convert.ToInt32(month.GetValue(key)), Convert.ToInt32(day.GetValue(key)));

                return Date.ToString("d");
            }
            else
            {
                // Otherwise each property value is appended in the order of the infos array. For
                // example, a key with Year and Week properties yields "<year>, <week>. <localized
                // week word>".
                foreach (var info in infos.ToList())
                {
                    string add = "";
                    if (info.Name == "Week")
                    {
                        add = ". " + LocalResources.Reports.Show.Week;
                    }
                    // The value's ToString is used as is; only the Week property gets the ". "
                    // plus localized suffix.
                    retval = joinStrings(retval, info.GetValue(key).ToString() + add);
                }
            }
            return retval;
        }

        /// <summary>
        /// Joins 2 strings using seperator(tagger)
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="addText">addText</param>
        /// <param name="tagger">tagger(seperator)</param>
        /// <returns></returns>
        private string joinStrings(string source, string addText, string tagger = ", ")
        {
            // An empty source takes addText directly, so the first item gets no leading separator:
            // "" then "A" gives "A", and "A" then "B" gives "A, B". An empty first value therefore
            // lets the next value land without a separator.
            if (String.IsNullOrEmpty(source))
            {
                source = addText;
            }
            else
            {
                source = String.Join(tagger, source, addText);
            }
            return source;
        }

        /// <summary>
        /// Converts report conditions and report columns into Linq query
        /// and returns the query as IQueryable<TicketListResult> 
        /// </summary>
        /// <param name="report">Report which includes ReportConditions and ReportColumns collections</param>
        /// <returns>Query as IQueryable<TicketListResult> </returns>
        private IQueryable<TicketListResult> MakeQuery(Report report)
        {
            // The current user is read once; its key, operator flags and time zone scope the
            // ticket query below.
            MembershipUserR user = MembershipR.GetUser();
            // make from report condition -> view rule
            List<ViewRule> ANDs = report.ReportConditions.Where(rp => rp.IsAND).OrderBy(x => x.Index).Select(x => ReportCondition2ViewRule(x)).ToList();
            List<ViewRule> ORs = report.ReportConditions.Where(rp => !rp.IsAND).OrderBy(x => x.Index).Select(x => ReportCondition2ViewRule(x)).ToList();

            // make one long view rule [AND] -> [OR]
            List<ViewRule> vrs;
            // When both kinds exist, the AND rules form the top-level list and the OR rules are
            // attached as children of the last AND rule. For example, A(AND, index 0), B(AND, 1),
            // C(OR, 2) and D(OR, 3) give vrs = [A, B] with B.Children = [C, D] and C.IsAND set to
            // true.
            if (ANDs.Any())
            {
                vrs = ANDs;
                if (ORs.Any())
                {
                    // Only the first OR rule is switched to IsAND, which changes how the nested
                    // group is joined to its parent; the rest keep IsAND false.
                    ORs.First().IsAND = true;
                    ANDs.Last().Children = ORs;
                }
            }
            else
            {
                // Without AND conditions the OR rules are used as a flat list; a report with no
                // conditions passes an empty list.
                vrs = ORs;
            }

            // The visibility and time-zone handling for the user happens inside QueryForReport;
            // this method only supplies the values.
            IQueryable<TicketListResult> q = _ticketService.QueryForReport(
                vrs,
                                        /*byWhoProviderKey*/            user.UserProviderKey,
                                        /*isOperator*/                  user.IsOperator,
                                        /*isSuperOperator*/             user.IsSuperOperator,
                                        /*timeZone*/                    user.TimeZone
                );

            // apply sorting
            var sortColumn = report.ReportColumns.Where(x => x.Sort).FirstOrDefault();
            // Only the first column flagged Sort drives the ordering and any later flagged columns
            // are ignored. With no flagged column the query is returned in the order
            // QueryForReport produced.
            if (sortColumn != null)
            {
                string sortKey = null;
                // Each column type maps to a sort key string for TicketList.MakeSorting. Most keys
                // are property paths on the ticket, and a few name computed values such as
                // progress or time sums.
                switch (sortColumn.ColumnFieldType)
                {
                    case ColumnFieldEnum.Created:
                    case ColumnFieldEnum.CreatedDate:
                        sortKey = "ticket.CreatedUTC";
                        break;
                    case ColumnFieldEnum.Customer:
                        sortKey = "ticket.Customer.Name";
                        break;
                    case ColumnFieldEnum.CustomField:
                        // Custom field keys encode the field id and its numeric type, e.g. field
                        // id 12 with type value 3 gives "CustomFieldId:12:3". This relies on
                        // CustomField being loaded on the column.
                        sortKey = string.Format("CustomFieldId:{0}:{1}", sortColumn.CustomFieldId,
                          (int)sortColumn.CustomField.CustomFieldType);
                        break;
                    case ColumnFieldEnum.TicketSource:
                        sortKey = "ticket.TicketSource";
                        break;
                    case ColumnFieldEnum.CustomFormField:
                        // Form field keys follow the same pattern with the form field id and its
                        // Type, so CustomFormField must be loaded as well.
                        sortKey = string.Format("CustomFormFieldId:{0}:{1}", sortColumn.CustomFormFieldId,
                          (int)sortColumn.CustomFormField.Type);
                        break;
                    case ColumnFieldEnum.Sla:
                        // SLA and priority keys carry only the id of the selected SLA or priority,
                        // e.g. "SlaId:5".
                        sortKey = string.Format("SlaId:{0}", sortColumn.SlaId);
                        break;
                    case ColumnFieldEnum.Deadline:
                        sortKey = "ticket.DeadlineUTC";
                        break;
                    case ColumnFieldEnum.ID:
                        sortKey = "ticket.Id";
                        break;
                    case ColumnFieldEnum.Operator:
                        sortKey = "ticket.SolverFullName";
                        break;
                    case ColumnFieldEnum.OperatorLastNameFirst:
                        sortKey = "ticket.SolverFullNameLastNameFirst";
                        break;
                    case ColumnFieldEnum.Specialist:
                        sortKey = "ticket.Escalated2ndLineSupportFullName";
                        break;
                    case ColumnFieldEnum.Priority:
                        sortKey = string.Format("PriorityId:{0}", sortColumn.PriorityId);
                        break;
                    case ColumnFieldEnum.Progress:
                        sortKey = "progress";
                        break;
                    case ColumnFieldEnum.ReportedBy:
                        sortKey = "ticket.SubmitterFullName";
                        break;
                    case ColumnFieldEnum.ReportedByLastNameFirst:
                        sortKey = "ticket.SubmitterFullNameLastNameFirst";
                        break;
                    case ColumnFieldEnum.Service:
                        sortKey = "ticket.Service.Name";
                        break;
                    case ColumnFieldEnum.Subject:
                        sortKey = "ticket.Subject";
                        break;
                    case ColumnFieldEnum.TicketType:
                        sortKey = "ticket.TicketType";
                        break;
                    case ColumnFieldEnum.TaskTrackTimeSum:
                        sortKey = "taskTrackTimeSumInSeconds";
                        break;
                    case ColumnFieldEnum.TicketSummaryState:
                        sortKey = "ticket.TicketSummaryState";
                        break;
                    case ColumnFieldEnum.TicketEscalationState:
                        sortKey = "ticket.TicketEscalationState";
                        break;
                    case ColumnFieldEnum.TrackTimeSum:
                        sortKey = "trackTimeSumInSeconds";
                        break;
                    case ColumnFieldEnum.MarkedAsSolved:
                        sortKey = "ticket.MarkedAsSolvedUTC";
                        break;
                    case ColumnFieldEnum.Closed:
                        sortKey = "ticket.ClosedUTC";
                        break;
                    case ColumnFieldEnum.TimeToMarkedAsSolved:
                        sortKey = "TimeToMarkedAsSolved";
                        break;
                    case ColumnFieldEnum.StartedSolving:
                        sortKey = "ticket.StartSolvingUTC";
                        break;
                    case ColumnFieldEnum.TimeToClosed:
                        sortKey = "TimeToClosed";
                        break;
                    case ColumnFieldEnum.TicketVote:
                        sortKey = "votesCount";
                        break;
                }
                // Column types with no case above leave sortKey null, so the query stays unsorted
                // rather than failing.
                if (sortKey != null)
                {
                    // SortDesc chooses the direction, and the sorted query replaces q. It stays an
                    // IQueryable, so sorting is composed before the query runs.
                    q = TicketList.MakeSorting(q, sortKey, sortColumn.SortDesc);
                }

            }

            return q;

        }

        #endregion

        #endregion
    }
}
