/*
 * Builds the ticket grid's data and the JSON and file endpoints around it. MakeQuery turns a
 * TicketsModel (tab, saved view or draft rules, archive flag, sort) into a sorted TicketListResult
 * query, and it may create or update a per-user draft view along the way. Two loaders restore the
 * model from session and from a per-user cookie. Export is a two-step pair: the POST action parks
 * the model in TempData under "Export", and the GET action reads it back, reruns MakeQuery and
 * writes CSV or PDF. The remaining actions return message previews, quick search hits, per-ticket
 * eligibility for bulk actions, and the result of a merge.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DataAnnotationsExtensions;
using HtmlAgilityPack;
using Requestor.Application.Core;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Reports;
using Requestor.Application.Core.Services;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using Trirand.Web.Mvc;
using TicketType = Requestor.Domain.Model.Enumerations.TicketTypeEnum;
using TicketsModel = RequestorWebMVC.Models.TicketsModel;
using ViewAjaxModel = RequestorWebMVC.Models.ViewAjaxModel;
using Requestor.Domain.Model.DataTypes;

namespace RequestorWebMVC.Controllers
{
    public partial class TicketsController : Controller
    {
        /// <summary>
        /// Returns a sorted query and two flags. isViewComplete stays true unless the view or draft
        /// used is reported incomplete, and error comes from rule parsing. When error is set, the
        /// empty list built below is returned unsorted, and no view or draft is touched.
        /// </summary>
        IQueryable<TicketListResult> MakeQuery(TicketsModel model, out bool isViewComplete, out bool error)
        {
            // The grid sorts by a column of TicketListResult ("ticket.<field>"); newest first when
            // nothing was chosen.
            if (string.IsNullOrEmpty(model.SortBy))
            {
                // The defaults are written into the model itself, so anything that later reads or
                // stores the model sees ticket.Id descending.
                model.SortBy = "ticket.Id";
                model.SortByDesc = true;
            }
            isViewComplete = true;
            MembershipUserR user = MembershipR.GetUser();
            // This is the fallback result for the error path, so callers still get a queryable
            // that yields no rows.
            IQueryable<TicketListResult> qr = (new List<TicketListResult>()).AsQueryable();
            ViewAjaxModel viewAjaxModel = new ViewAjaxModel();
            viewAjaxModel.Rules = model.RulesModel;
            // Rules are parsed for every tab, including All. A parse error skips the switch, so no
            // draft is created and no sorting is applied.
            List<ViewRule> rules = ViewAjaxModel.GetRulesFromModel(viewAjaxModel, null, out error);
            if (!error)
            {
                switch (model.SelectedDataSource)
                {
                    case TicketsTabEnum.All:
                        // The All tab ignores the view, the draft, the rules and
                        // model.BaseTicketSet, and always queries the standard base ticket set.
                        qr = _ticketService.QueryTicketList(user.UserProviderKey, user.IsOperator, user.IsSuperOperator, model.Archive, BaseTicketSetEnum.Standard);
                        break;
                    case TicketsTabEnum.View:
                        // If ViewId is null or the user may not see that view, control falls
                        // through to the draft handling below, and the request is treated as ad
                        // hoc rules.
                        if (model.ViewId != null)
                        {
                            if (_viewService.CheckViewForUser(model.ViewId.Value, user.UserProviderKey))
                            {
                                // A saved view is queried by its draft when one exists and the user
                                // may see it, so unsaved rule edits show; otherwise the saved view
                                // id is used.
                                int viewId = model.DraftId != null && _viewService.CheckViewForUser(model.DraftId.Value, user.UserProviderKey) ? model.DraftId.Value : model.ViewId.Value;
                                // Completeness is checked on the same id that is queried, so a
                                // draft's state wins over its saved view.
                                isViewComplete = !_viewService.ViewIsNotComplete(viewId);
                                qr = _ticketService.QueryTicketList(viewId, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, user.TimeZone, model.Archive);
                                // This break is reached only when a saved view was used. Every
                                // other path continues into the draft logic.
                                break;
                            }
                        }
                        // The draft logic either overwrites an existing accessible draft with the
                        // posted rules or, if that did not happen and rules exist, inserts a new
                        // draft.
                        bool draftRulesUpdated = false;
                        if (model.DraftId != null)
                        {
                            if (_viewService.CheckViewForUser(model.DraftId.Value, user.UserProviderKey))
                            {
                                // The draft's stored rules are replaced with the ones just posted,
                                // so the draft always mirrors the current grid filter.
                                _viewService.UpdateRulesForItem(model.DraftId.Value, rules);
                                draftRulesUpdated = true;
                            }
                        }

                        // When rules is null and no draft was updated, nothing is inserted, and
                        // the query below runs with null rules.
                        if (!draftRulesUpdated && rules != null)
                        {
                            // The new draft is marked Draft, titled DRAFT, and placed in the
                            // user's view group flagged IsMain. It is shared only with its owner,
                            // as a favorite with visible rules, so this path expects that user to
                            // have a main view group.
                            var draft = new View()
                                            {
                                                Title = "DRAFT",
                                                BaseTicketSet = model.BaseTicketSet,
                                                Draft = true,
                                                ViewGroupId = _viewService.AllViewGroupsForUser(user.UserProviderKey, false).FirstOrDefault(fr => fr.IsMain).Id,
                                                ViewRules = rules,
                                                UserProviderKey = user.UserProviderKey,
                                                ViewUsers = new List<ViewUser>()
                                                    {
                                                        new ViewUser() { Favorite = true, UserProviderKey = user.UserProviderKey, RulesVisibility = true }
                                                    }
                                            };

                            _viewService.InsertItem(draft, user.UserProviderKey);
                            // The new id is written back into the model so the caller can hand it
                            // out, and later requests then update this draft instead of inserting
                            // another.
                            model.DraftId = draft.ViewId;
                            // After the insert, the rules are re-read from the draft and only the
                            // top-level ones are kept, meaning those without ParentViewRuleId.
                            rules = draft.ViewRules.Where(wh => !wh.ParentViewRuleId.HasValue).ToList();

                        }

                        if (model.DraftId != null)
                        {
                            // With no DraftId at this point, for example null rules and no draft,
                            // isViewComplete keeps its initial true.
                            isViewComplete = !_viewService.ViewIsNotComplete(model.DraftId.Value);
                        }

                        qr = _ticketService.QueryTicketList(rules, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, user.TimeZone, model.Archive, model.BaseTicketSet);

                        break;
                    default:
                        // Any tab value outside All and View lands here, including an unknown
                        // integer cast from the cookie.
                        throw new Exception("Missing enum value");
                }
                // Whichever branch produced the query, it is sorted here by the model's column
                // name and direction.
                qr = TicketList.MakeSorting(qr, model.SortBy, model.SortByDesc);
            }

            return qr;
        }

        /// <summary>
        /// Applies page and cursor from the session once. Apply is cleared on the session object
        /// itself, so a later load does not re-apply the values until something sets the flag
        /// again.
        /// </summary>
        private void SessionLoadTicketListModel(ref TicketsModel model)
        {
            TicketListParamsSession parmsSession = Session["TicketListParamsSession"] as TicketListParamsSession;
            if (parmsSession != null && parmsSession.Apply)
            {
                // CookieLoadTicketListModel reads DraftId only when UseDraftId is true. For the
                // draft to be restored, this method has to run before the cookie loader.
                model.UseDraftId = true;
                model.CurrentPage = parmsSession.CurrentPage;
                model.CursorTicketId = parmsSession.CursorTicketId;
                parmsSession.Apply = false;
            }
        }
        //load last ticket list info from cookie
        private void CookieLoadTicketListModel(ref TicketsModel model)
        {
            MembershipUserR user = MembershipR.GetUser();
            // The cookie name carries the user key, so each user on the same browser has separate
            // settings.
            string cookieName = string.Format("TicketListParamsCookie-{0}", user.UserProviderKey);
            HttpCookie cookie = Request.Cookies[cookieName];
            if (cookie != null)
            {
                if (!string.IsNullOrEmpty(cookie["ViewId"]))
                {
                    // int.Parse throws on a non-numeric value. A parsed id the user may no longer
                    // see is reset to null rather than kept.
                    model.ViewId = int.Parse(cookie["ViewId"]);
                    if (!_viewService.CheckViewForUser(model.ViewId.Value, user.UserProviderKey)) model.ViewId = null;

                }
                // DraftId is ignored unless the session loader flagged this request with
                // UseDraftId. It gets the same access check as ViewId.
                if (!string.IsNullOrEmpty(cookie["DraftId"]) && model.UseDraftId)
                {
                    model.DraftId = int.Parse(cookie["DraftId"]);
                    if (!_viewService.CheckViewForUser(model.DraftId.Value, user.UserProviderKey)) model.DraftId = null;
                }
                // The remaining keys are tested only for presence. A present value that is not a
                // valid bool or int makes Parse throw.
                if (cookie["Archive"] != null)
                {
                    model.Archive = bool.Parse(cookie["Archive"]);
                }
                if (cookie["TicketsTab"] != null)
                {
                    // The integer is cast without a range check. A value that is not a defined tab
                    // reaches MakeQuery and throws there.
                    model.SelectedDataSource = (TicketsTabEnum)int.Parse(cookie["TicketsTab"]);
                }
                if (cookie["IncludeClosed"] != null)
                {
                    model.IncludeClosed = bool.Parse(cookie["IncludeClosed"]);
                }
                if (cookie["IncludeManagerTickets"] != null)
                {
                    model.IncludeManagerTickets = bool.Parse(cookie["IncludeManagerTickets"]);
                }
                if (cookie["IncludeSuperOperatorTickets"] != null)
                {
                    model.IncludeSuperOperatorTickets = bool.Parse(cookie["IncludeSuperOperatorTickets"]);
                }
                if (cookie["PageSize"] != null)
                {
                    model.PageSize = int.Parse(cookie["PageSize"]);
                }
                if (cookie["SortBy"] != null)
                {
                    model.SortBy = cookie["SortBy"];
                }
                if (cookie["SortByDesc"] != null)
                {
                    model.SortByDesc = bool.Parse(cookie["SortByDesc"]);
                }
            }
        }
    

        /// <summary>
        /// Serves the file for the model stored by the POST overload. Without that POST first, or
        /// once TempData has been consumed, the result is null. The id is expected to be "csv" or
        /// "pdf".
        /// </summary>
        public FileResult Export(string id)
        {
            var model = (TicketsModel)TempData["Export"];
            if (model == null)
            {
                return null;
            }
            var user = MembershipR.GetUser();
            // Custom columns are reloaded from the service for the current user, replacing
            // whatever the posted model carried.
            model.CustomColumns = _customColumnService.GetColumns(user.UserProviderKey, user.IsOperator);

            bool isViewComplete, error;
            // The error flag is not checked. On a rule error MakeQuery returns an empty query, so
            // the file holds only the header row.
            IQueryable<TicketListResult> qr = MakeQuery(model,out isViewComplete, out error);

            var export = new ExportTickets();

            // Ticket type is always the first column, ahead of every custom column.
            export.Header.Add(ControllerResources.TicketsController.TicketType);
            // Cells are walked column by column, and within each column by row, from 0 up to the
            // largest index used. For example, cells at (0,0), (0,1) and (1,0) become headers in
            // that order, and empty grid positions are skipped. Max needs at least one custom
            // column, and SingleOrDefault needs each position used at most once.
            for (int column = 0; column <= model.CustomColumns.Max(x => x.ColumnIndex); column++)
            {
                for (int row = 0; row <= model.CustomColumns.Max(x => x.RowIndex); row++)
                {
                    var customColumn = model.CustomColumns.SingleOrDefault(x => x.ColumnIndex == column && x.RowIndex == row);
                    if (customColumn != null && customColumn.ColumnFieldType != ColumnFieldEnum.None)
                    {
                        var headerTitle = ExportTickets.GetHeaderTitle(customColumn.ColumnFieldType, user, customColumn.CustomField, customColumn.CustomFormField, customColumn.GroupByTitle, customColumn.Sla, customColumn.Priority);
                        export.Header.Add(headerTitle);
                    }
                }
            }

            foreach (var row in qr.ToList())
            {
                var ticket = row.ticket;
                var r = new ExportTickets.Row();
                r.Fields.Add(Languages.GetText(ticket.TicketType));
                // This walk repeats the header walk exactly, so each row's values line up with the
                // header titles.
                for (int column = 0; column <= model.CustomColumns.Max(x => x.ColumnIndex); column++)
                {
                    for (int wRow = 0; wRow <= model.CustomColumns.Max(x => x.RowIndex); wRow++)
                    {
                        var customColumn = model.CustomColumns.SingleOrDefault(x => x.ColumnIndex == column && x.RowIndex == wRow);
                        if (customColumn != null && customColumn.ColumnFieldType != ColumnFieldEnum.None)
                        {
                            // The first argument is true only for CSV, so each cell is formatted
                            // for the chosen output.
                            var value = ExportTickets.GetCellValue(id == "csv", customColumn.ColumnFieldType, user, row, customColumn.CustomFieldId, customColumn.CustomFormFieldId, customColumn.GroupByTitle, customColumn.SlaId, customColumn.PriorityId);
                            r.Fields.Add(value);
                        }
                    }
                }
                export.Rows.Add(r);
            }

            if (model.CustomColumns.Any(x => x.SlaId != null)) _unitOfWork.SaveChanges();

            // The timestamp is in the user's time zone. Hours, minutes and seconds are separated
            // by underscores, not colons, so the result works as a file name.
            string filename = string.Format("Requestor Tickets - Export {0:yyyy-MM-dd HH_mm_ss}", TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, user.TimeZone));
 
            switch (id)
            {
                case "csv":                    
                    // CSV fields are separated by semicolons.
                    return new CsvActionResult(export, filename + ".csv", ';');
                  
                case "pdf":
                    return new PdfActionResult(export, filename + ".pdf");
            }

            // For any other id the export is built but discarded, and null is returned.
            return null;
        }

        [HttpPost]
        public JsonResult Export(TicketsModel model)
        {
            // The model is kept only for the next request's GET Export, and "OK" tells the client
            // to request the file.
            TempData["Export"] = model;
            return Json("OK");
        }

        [HttpPost]
        public JsonResult TicketFirstMessage(int id)
        {
            MembershipUserR user = MembershipR.GetUser();
            // A null preview becomes an empty string so the client always gets a string message.
            string text = _ticketService.GetFirstPublicTicketUserMessagePreview(id, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, 500);
            if (text == null)
            {
                text = "";
            }

            var ticketDetails = _ticketService.GetTicket(id, user.UserProviderKey, user.IsOperator, user.IsSuperOperator);

            // Each field defaults to "-", which is also what every field shows when GetTicket
            // returns null for this user.
            var ticketType = "-";
            var solver = "-";
            var submitter = "-";
            var subject = "-";
            if (ticketDetails != null)
            {
                if(ticketDetails.ServiceId != null)
                {
                    // The ticketType field carries the service name, and it is filled only when
                    // the ticket has a service.
                    ticketType = ticketDetails.Service.Name;                
                }
                if(!String.IsNullOrEmpty(ticketDetails.SolverFullName))
                {
                    solver = ticketDetails.SolverFullName;
                }
                if(!String.IsNullOrEmpty(ticketDetails.SubmitterFullName))
                {
                    submitter = ticketDetails.SubmitterFullName;
                }
                if (!String.IsNullOrEmpty(ticketDetails.Subject))
                {
                    subject = ticketDetails.Subject;
                }
            }

            return Json(new
            {
                message = StringUtils.RemoveKbConstansFromPlainText(text),
                ticketType = ticketType,
                solver = solver,
                subject = subject,
                submitter = submitter
            });
        }

        public JsonResult LastAnswer(int id)
        {
            MembershipUserR user = MembershipR.GetUser();
            
            // Unlike TicketFirstMessage, a null preview is passed through, so the client can
            // receive a null message.
            string text = _ticketService.GetLastPublicTicketUserMessagePreview(id, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, 500);
           
            if (text != null)
            {
                text = StringUtils.RemoveKbConstansFromPlainText(text);
            }
            return Json(new
            {
                message = text
            });
        }

        [HttpPost]
        [ValidateInput(false)]
        public JsonResult SearchTicket(string text)
        {
            MembershipUserR user = MembershipR.GetUser();
            var fragmentSearch = false;
            // Takes the first 20 hits from offset 0. The fragmentSearch output is not used.
            var results = LuceneTickets.Search(text, 0, 20, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, out fragmentSearch)
                .Select(x => new { id = x.TicketId, subject = x.Subject, display = x.TicketREF });
            return Json(results);
        }

        [HttpPost]
        public JsonResult CheckBulkTicketsRight(List<int> ticketIds, BulkTicketsAction action)
        {
            MembershipUserR user = MembershipR.GetUser();
            var tickets = _ticketService.GetTickets(ticketIds, user.UserProviderKey, user.IsOperator, user.IsSuperOperator);

            var results = tickets.Select(x =>
                {
                    var ticketId = x.Id;
                    var subject = x.Subject;
                    var ticketREF = x.TicketREF;
                    var ticketType = x.TicketType;
                    var ticketTypeShortcut = x.TicketTypeShortcut;
                    var archived = x.Archived;
                    bool enabled;
                    switch (action)
                    {
                        case BulkTicketsAction.Merge:
                            // Merge depends only on the operator role, and no per-ticket state is
                            // checked.
                            enabled = user.IsOperator;
                            break;
                        case BulkTicketsAction.Close:
                            enabled = _ticketService.CanCloseTicket(x, user.UserProviderKey, false);
                            break;
                        case BulkTicketsAction.Delete:
                            enabled = user.IsAdministrator || x.IsManager(user.UserProviderKey);
                            break;
                        case BulkTicketsAction.AssignSolver:
                            // Requires an operator who manages the ticket's service. Incidents and
                            // service requests must be in queue or refused assigning, and are
                            // blocked by active or declined start approvals only when the service
                            // disables the confirmed state. Problems and changes must be
                            // registered and are blocked by any active start approval.
                            if (user.IsOperator && x.Service != null)
                                enabled = x.TicketType == TicketType.Incident && new[] { TicketStateEnum.IncidentInQueue, TicketStateEnum.IncidentRefusedAssigning }.Contains(x.TicketState) && x.Service.Managers.Any(dm => dm.UserProviderKey == user.UserProviderKey) && !(x.Service.WfDisableIncidentConfirmedState && _approvalService.ExistActiveOrDeclinedTicketApprovals(x.Id, ApprovalStartWorkflowPhaseEnum.Beginning)) ||
                                x.TicketType == TicketType.ServiceRequest && new[] { TicketStateEnum.ServiceRequestInQueue, TicketStateEnum.ServiceRequestRefusedAssigning }.Contains(x.TicketState) && x.Service.Managers.Any(dm => dm.UserProviderKey == user.UserProviderKey) && !(x.Service.WfDisableServiceRequestConfirmedState && _approvalService.ExistActiveOrDeclinedTicketApprovals(x.Id, ApprovalStartWorkflowPhaseEnum.Beginning)) ||
                                x.TicketType == TicketType.Problem && x.TicketState == TicketStateEnum.ProblemRegistered && x.Service.Managers.Any(dm => dm.UserProviderKey == user.UserProviderKey) && !_approvalService.ExistActiveTicketApprovals(x.Id, ApprovalStartWorkflowPhaseEnum.Beginning) ||
                                x.TicketType == TicketType.Change && x.TicketState == TicketStateEnum.ChangeRegistered && x.Service.Managers.Any(dm => dm.UserProviderKey == user.UserProviderKey) && !_approvalService.ExistActiveTicketApprovals(x.Id, ApprovalStartWorkflowPhaseEnum.Beginning);
                            else
                                enabled = false;
                            break;
                        case BulkTicketsAction.TakeFromQueue:
                            if (user.IsOperator && x.Service != null)
                            {
                                // Covers incidents and service requests in queue and registered
                                // changes, with the same approval rules as AssignSolver. Problems
                                // never qualify. Passing also needs the type's TakeFromQueue
                                // action enabled on the service and the user to be an operator of
                                // that service.
                                if (x.TicketType == TicketType.Incident && x.TicketState == TicketStateEnum.IncidentInQueue && !(x.Service.WfDisableIncidentConfirmedState && _approvalService.ExistActiveOrDeclinedTicketApprovals(x.Id, ApprovalStartWorkflowPhaseEnum.Beginning)) ||
                                x.TicketType == TicketType.ServiceRequest && x.TicketState == TicketStateEnum.ServiceRequestInQueue && !(x.Service.WfDisableServiceRequestConfirmedState && _approvalService.ExistActiveOrDeclinedTicketApprovals(x.Id, ApprovalStartWorkflowPhaseEnum.Beginning)) ||
                                x.TicketType == TicketType.Change && x.TicketState == TicketStateEnum.ChangeRegistered && !_approvalService.ExistActiveTicketApprovals(x.Id, ApprovalStartWorkflowPhaseEnum.Beginning))
                                    enabled = x.Service.TicketTypeParams.Any(y => y.TicketType == x.TicketType && !y.WfDisableTakeFromQueueAction) && ServiceCore.IsServiceOperator(x.ServiceId.Value, user.UserProviderKey, x.TicketType, 1);
                                else
                                    enabled = false;
                            }
                            else
                                enabled = false;
                            break;
                        case BulkTicketsAction.ChangeSolver:
                            // Only open tickets that already have a solver and a service, and only
                            // when the user is their manager or current solver.
                            if (user.IsOperator
                                && x.SolverKey != null
                                && !x.Closed
                                && x.ServiceId.HasValue
                                && (x.IsManager(user.UserProviderKey) || x.SolverKey == user.UserProviderKey))
                                enabled = true;
                            else
                                enabled = false;
                            break;
                        case BulkTicketsAction.ChangeService:
                            // End-user tickets and tickets without a service are excluded.
                            // Otherwise the rule matches ChangeSolver, but it does not require an
                            // existing solver.
                            enabled = x.ServiceId != null
                                    && x.TicketType != TicketType.EndUserTicket
                                    && !x.Closed
                                    && user.IsOperator
                                    && (x.SolverKey == user.UserProviderKey
                                        || x.IsManager(user.UserProviderKey));
                            break;
                        case BulkTicketsAction.ChangeSubmitter:
                            enabled = !x.Closed && user.IsOperator;
                            break;
                        case BulkTicketsAction.MarkAsSpam:
                            // Spam marking applies only to portal tickets. The mark and unmark
                            // cases differ only in the current MarkedAsSpam state, so each ticket
                            // qualifies for at most one of them.
                            enabled = x.TicketSource == TicketSourceEnum.Portal && !x.MarkedAsSpam && user.IsOperator;
                            break;
                        case BulkTicketsAction.UnmarkAsSpam:
                            enabled = x.TicketSource == TicketSourceEnum.Portal && x.MarkedAsSpam && user.IsOperator;
                            break;
                        case BulkTicketsAction.Unarchive:
                            enabled = x.CanUnarchive(user.UserProviderKey, user.IsSuperOperator);
                            break;
                        case BulkTicketsAction.Archive:
                            enabled = x.CanArchive(user.UserProviderKey, user.IsSuperOperator);
                            break;
                        default:
                            // Unknown actions are reported as disabled rather than rejected.
                            enabled = false;
                            break;
                    }
                    return new { id = ticketId, subject, ticketREF, ticketType, ticketTypeShortcut, archived, enabled };
                });
            return Json(results);
        }

        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult MergeTickets(int primaryTicketId, List<int> ticketIds, bool sendInvitationsToManagers)
        {
            
            MembershipUserR user = MembershipR.GetUser();
            // The merge runs first, and the success message is queued for display. The primary
            // ticket is then reloaded so its REF can be returned to the client.
            _ticketService.Merge(primaryTicketId, ticketIds, user.UserProviderKey, user.FullName_PreferDisplayName, sendInvitationsToManagers, ActionInterfaceSourceEnum.Web);
            this.ShowMessage(ControllerResources.TicketsController.TicketsMergedSuccessfully, MessageType.Success);

            var ticket = _ticketService.GetTicket(primaryTicketId);
            return Json(ticket.TicketREF);
        }    
 
    }

}
