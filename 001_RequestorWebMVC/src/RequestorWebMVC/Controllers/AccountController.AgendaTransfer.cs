/*
 * Administrator-only actions that move everything a user holds on tickets (as solver, submitter or
 * invitee) to another user and keep a paged log of each move. A valid POST to AgendaTransfer
 * stores the chosen settings in session, and the GET overview reads them back to show both users
 * and how many tickets would move. So the settings form must be posted first, or the overview
 * redirects back with a timeout message. The POST overview runs the transfer through the ticket
 * service, using the same three ticket queries as the count, then writes an AgendaTransferLog. The
 * grid data action pages those logs and turns each into a GridLogRow.
 */
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using LinqKit;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Requestor.Application.Core;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using System;
using RequestorWebMVC.Models.Shared;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Data.Entity.Validation;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.DirectoryServices.AccountManagement;
using System.ServiceModel.Syndication;
using GlobalResources;
using ControllerResources;
using Newtonsoft.Json.Linq;

namespace RequestorWebMVC.Controllers
{
    public partial class AccountController : AccountBaseController
    {

        /// <summary>
        /// Flat row shape for a user grid, with display values already formatted as strings; the
        /// nested Tag holds one tag's name and its three colors.
        /// </summary>
        public class GridUserRow
        {
            public string UserProviderKey { get; set; }
            public string Date { get; set; }
            public string UserName { get; set; }
            public string Domain { get; set; }
            public string Email { get; set; }
            public bool EmailConfirmed { get; set; }
            public string Phones { get; set; }
            public string FullName { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string RolesStr { get; set; }
            public int? Role { get; set; }

            public int? HighestRoleInt { get; set; }

            public string CustomerName { get; set; }

            public string InternalGroups { get; set; }
            public string OperatorGroups { get; set; }

            public string UserInitials { get; set; }
            public string UserColor { get; set; }
            public string Avatar { get; set; }

            public bool IsApproved { get; set; }

            public bool IsLockedOut { get; set; }

            public string Actions { get; set; }

            public bool IsEndUser { get; set; }
            public bool IsSmartUser { get; set; }
            public bool IsOperator { get; set; }

            public List<Tag> Tags { get; set; }
            public class Tag
            {
                public int Id { get; set; }
                public string Name { get; set; }
                public string BackgroundColor { get; set; }
                public string TextColor { get; set; }
                public string BorderColor { get; set; }
            }
        }

        #region Agenda Transfer

        /// <summary>
        /// Session key shared by the POST AgendaTransfer, which writes an AgendaTransferModel under
        /// it, and the GET AgendaTransferOverview, which reads and casts it back.
        /// </summary>
        private const string SessionAgendaTransferSettings = "AgendaTransferSettings";

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult AgendaTransfer(AgendaTransferModel model)
        {
            // An invalid model redisplays the form with its errors. A valid one is stored in
            // session, where Session.Add overwrites any earlier settings, and the browser is
            // redirected to the overview.
            if (ModelState.IsValid)
            {
                Session.Add(SessionAgendaTransferSettings, model);
                return RedirectToAction("AgendaTransferOverview", new { controller = "Account" });
            }
            else { return View(model); }
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult AgendaTransferOverview()
        {
            // A null value means the session expired or the overview was opened without posting
            // the settings first.
            if (Session[SessionAgendaTransferSettings] == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.AccountController.SessionTimeout, MessageType.Error);
                return RedirectToAction("AgendaTransfer", new { controller = "Account" });
            }

            AgendaTransferOverviewModel model = new AgendaTransferOverviewModel();
            var SessionAgendaTransferSettingsModel = (AgendaTransferModel)Session[SessionAgendaTransferSettings];

            model.AgendaTransferType = SessionAgendaTransferSettingsModel.AgendaTransferType;
            model.SelectedUserFrom = SessionAgendaTransferSettingsModel.SelectedUserFrom;
            model.SelectedUserTo = SessionAgendaTransferSettingsModel.SelectedUserTo;
            model.UserFrom = MembershipR.GetUserByUserProviderKey(SessionAgendaTransferSettingsModel.SelectedUserFrom);
            model.UserTo = MembershipR.GetUserByUserProviderKey(SessionAgendaTransferSettingsModel.SelectedUserTo);
            model.AllTickets = SessionAgendaTransferSettingsModel.AllTickets;

            // Only the Tickets type fills TicketsCount; any other transfer type leaves it at its
            // default.
            switch (model.AgendaTransferType)
            {
                case AgendaTransferTypeEnum.Tickets:
                    // Union drops tickets matched by more than one role, so each ticket counts
                    // once. For example, 3 as solver and 2 as submitter, with 1 ticket in both,
                    // gives 4.
                    model.TicketsCount = (GetTicketsAsSolver(SessionAgendaTransferSettingsModel.SelectedUserFrom, SessionAgendaTransferSettingsModel.AllTickets)
                    .Union(GetTicketsAsSubmitter(SessionAgendaTransferSettingsModel.SelectedUserFrom, SessionAgendaTransferSettingsModel.AllTickets))
                    .Union(GetTicketsAsInvited(SessionAgendaTransferSettingsModel.SelectedUserFrom, SessionAgendaTransferSettingsModel.AllTickets))).Count();

                    break;
            }

            return View(model);
        }
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpGet]
        public JsonResult AgendaTransferLogsData(int page, int rows, string sidx, string sord)
        {
            // sidx comes from the client and is spliced into a dynamic LINQ ordering string. Only
            // a name matching a public instance property of AgendaTransferLog (ignoring case) is
            // kept; anything else falls back to Id.
            if (string.IsNullOrEmpty(sidx) || typeof(AgendaTransferLog).GetProperty(sidx, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) == null)
            {
                sidx = "Id";
            }

            // Any sord other than exactly "asc", null included, sorts descending. Page 3 with 20
            // rows skips 40 and takes 20. ToList runs before Select, so the per-row user lookups
            // and view rendering happen only for that page.
            List<GridLogRow> gridModel = _agendaTransferLogService.GetAllLogs().OrderBy(sidx + (sord != "asc" ? " descending" : ""))
                .Skip((page - 1) * rows)
                .Take(rows)
                .ToList()
                .Select(sl =>
                {
                    return ConvertAgendaTransferLogToGridLog(sl);

                })
                .ToList();
            // total is the page count rounded up, e.g. 45 logs at 20 rows gives 3; records and
            // data carry the same page of rows.
            return
                Json(new
                {
                    page = page,
                    total = Math.Ceiling((double)_agendaTransferLogService.GetAllLogs().Count() / rows),
                    records = gridModel,
                    data = gridModel
                }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Resolves the admin, source and target users anew for each row and falls back to the
        /// names saved in the log when a lookup returns null. The UTC date is shown in the viewing
        /// user's time zone, and Entries is the number of tickets linked to the log.
        /// </summary>
        private GridLogRow ConvertAgendaTransferLogToGridLog(AgendaTransferLog log)
        {
            var currentUser = MembershipR.GetUser();

            var user = MembershipR.GetUserByUserProviderKey(log.UserAdminId);
            var userFrom = MembershipR.GetUserByUserProviderKey(log.UserFromId);
            var userTo = MembershipR.GetUserByUserProviderKey(log.UserToId);



            return new GridLogRow
            {
                Id = log.Id,
                LogDateUtc = TimeZoneInfo.ConvertTimeFromUtc(log.LogDateUtc, currentUser.TimeZone).ToString(),
                AgendaTransferType = Requestor.Application.Core.Localization.Languages.GetDisplayName((AgendaTransferTypeEnum)log.AgendaTransferType),

                UserAdminFullName = user != null ? user.FullName : log.UserAdminFullName,
                UserAdminId = log.UserAdminId,
                UserAdminAvatar = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(user, "timeline-badge badge-smaller inline")),

                UserFromFullName = userFrom != null ? userFrom.FullName : log.UserFromFullName,
                UserFromId = log.UserFromId,
                UserFromAvatar = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(userFrom, "timeline-badge badge-smaller inline")),

                UserToFullName = userTo != null ? userTo.FullName : log.UserToFullName,
                UserToId = log.UserToId,
                UserToAvatar = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(userTo, "timeline-badge badge-smaller inline")),

                Entries = log.Tickets.Count()
            };
        }

        /// <summary>
        /// The three query helpers share one filter rule: with AllTickets true closed tickets are
        /// included, otherwise only tickets whose Closed is false. Each returns an IQueryable, so
        /// the caller decides whether to count it or load it.
        /// </summary>
        private IQueryable<Ticket> GetTicketsAsSolver(string id, bool AllTickets)
        {
            return _ticketService.Query()
                .Where(t => t.Solver.Id == id && (AllTickets || t.Closed == false));
        }
        private IQueryable<Ticket> GetTicketsAsSubmitter(string id, bool AllTickets)
        {
            return _ticketService.Query()
                .Where(t => t.Submitter.Id == id && (AllTickets || t.Closed == false));
        }
        /// <summary>
        /// Matches tickets holding at least one invitation whose invited key equals id.
        /// </summary>
        private IQueryable<Ticket> GetTicketsAsInvited(string id, bool AllTickets)
        {
            return _ticketService.Query()
                .Where(t => t.TicketInvitations.Where(i => i.InvitedUserProviderKey == id).Any() && (AllTickets || t.Closed == false));
        }


        /// <summary>
        /// Performs the transfer the overview described, taking the settings from the posted values
        /// rather than from the session.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public ActionResult AgendaTransferOverview(string selectedUserFrom, string selectedUserTo, AgendaTransferTypeEnum agendaTransferType, bool allTickets)
        {
            // Any exception, including a failed user lookup that leaves UserFrom or UserTo null,
            // lands in the catch. Changes already made stay as they are here, and no log is
            // written because InsertLog is the last step.
            try
            {
                AgendaTransferOverviewModel model = new AgendaTransferOverviewModel();
                var CurrentUser = MembershipR.GetUser();
                model.UserFrom = MembershipR.GetUserByUserProviderKey(selectedUserFrom);
                model.UserTo = MembershipR.GetUserByUserProviderKey(selectedUserTo);

                // Names are copied into the log next to the keys so the log grid can still show
                // them when a user no longer resolves.
                var log = new AgendaTransferLog
                {
                    AgendaTransferType = (int)agendaTransferType,
                    LogDateUtc = DateTime.UtcNow,

                    UserAdminId = CurrentUser.UserProviderKey,
                    UserAdminFullName = CurrentUser.FullName,

                    UserFromId = model.UserFrom.UserProviderKey,
                    UserFromFullName = model.UserFrom.FullName,

                    UserToId = model.UserTo.UserProviderKey,
                    UserToFullName = model.UserTo.FullName
                };

                switch (agendaTransferType)
                {
                    case AgendaTransferTypeEnum.Tickets:

                        // A ticket matched in several roles is added here once per role.
                        List<Ticket> LogTicketRange = new List<Ticket>();

                        // All three lists are loaded before any change. Reassigning solvers or
                        // submitters inside the loops therefore cannot alter which tickets the
                        // later loops visit.
                        List<Ticket> _ticketsAsSolver = GetTicketsAsSolver(model.UserFrom.UserProviderKey, allTickets).ToList();
                        List<Ticket> _ticketsAsSubmitter = GetTicketsAsSubmitter(model.UserFrom.UserProviderKey, allTickets).ToList();
                        List<Ticket> _ticketsAsInvited = GetTicketsAsInvited(model.UserFrom.UserProviderKey, allTickets).ToList();

                        foreach (Ticket ticket in _ticketsAsSolver)
                        {
                            LogTicketRange.Add(ticket);
                            // Makes UserTo the solver, passing the acting administrator's key and
                            // name to the service.
                            _ticketService.ChangeOperator(ticket.Id, CurrentUser.UserProviderKey, CurrentUser.FullName, model.UserTo.UserProviderKey);
                        }

                        foreach (Ticket ticket in _ticketsAsSubmitter)
                        {
                            LogTicketRange.Add(ticket);
                            // Makes UserTo the submitter; the final argument is passed as null.
                            _ticketService.ChangeSubmitter(ticket.Id, CurrentUser.UserProviderKey, CurrentUser.FullName, model.UserTo.UserProviderKey, null);
                        }

                        foreach (Ticket ticket in _ticketsAsInvited)
                        {
                            LogTicketRange.Add(ticket);

                            // Remova invitation to the ticket assigned to the userFrom
                            TicketInvitation _invitationAssignedToUserFrom = ticket.TicketInvitations.Where(i => i.InvitedUserProviderKey == model.UserFrom.UserProviderKey).FirstOrDefault();
                            if (_invitationAssignedToUserFrom != null)
                            {
                                _ticketService.TicketInvitationRemove(_invitationAssignedToUserFrom.Id);
                            }

                            // Create invitation to the ticket unless one is already assigned to the userTo
                            if (!ticket.TicketInvitations.Any(i => i.InvitedUserProviderKey == model.UserTo.UserProviderKey))
                            {
                                // New invitation of type Related, with the acting administrator
                                // recorded as initiator.
                                TicketInvitation invitationToUserTo = new TicketInvitation();
                                invitationToUserTo.TicketId = ticket.Id;
                                invitationToUserTo.InitiatorUserProviderKey = CurrentUser.UserProviderKey;
                                invitationToUserTo.InitiatorFullName = CurrentUser.FullName;
                                invitationToUserTo.InvitedUserProviderKey = model.UserTo.UserProviderKey;
                                invitationToUserTo.InvitedFullName = model.UserTo.FullName;
                                invitationToUserTo.Type = TicketInvitationTypeEnum.Related;

                                _ticketService.TicketInvitationCreate(invitationToUserTo);
                            }
                        }

                        log.Tickets = LogTicketRange;

                        SharedStuff.ShowMessage(this, ControllerResources.AccountController.TicketsTransfered, MessageType.Success);

                        break;
                }

                _agendaTransferLogService.InsertLog(log);
            }
            catch (Exception)
            {
                // Only the Tickets type shows a failure message; for other types the catch falls
                // through to the same redirect answer with no message.
                switch (agendaTransferType)
                {
                    case AgendaTransferTypeEnum.Tickets:
                        SharedStuff.ShowMessage(this, ControllerResources.AccountController.TicketsCantBeTransfered, MessageType.Error);
                        return Json(new { redirect = Url.Action("AgendaTransfer", "Account") });
                }
            }

            // Success and failure both reply with JSON holding the settings page URL for the
            // client to navigate to.
            return Json(new { redirect = Url.Action("AgendaTransfer", "Account") });
        }


        /// <summary>
        /// Grid row for one transfer log. LogDateUtc holds the time already converted to the
        /// viewer's zone as text, and the three avatar fields hold rendered HTML.
        /// </summary>
        public class GridLogRow
        {
            public int Id { get; set; }
            public string LogDateUtc { get; set; }
            public string AgendaTransferType { get; set; }

            public string UserAdminFullName { get; set; }
            public string UserFromFullName { get; set; }
            public string UserToFullName { get; set; }

            public string UserAdminId { get; set; }
            public string UserFromId { get; set; }
            public string UserToId { get; set; }

            public string UserAdminAvatar { get; set; }
            public string UserFromAvatar { get; set; }
            public string UserToAvatar { get; set; }

            public int Entries { get; set; }
        }


        /// <summary>
        /// Returns the log page view with no model.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult AgendaTransferLog()
        {
            return View();
        }


        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult DeleteAgendaTransferLog(int id)
        {
            // Deletes the log by id, then redirects to the log page with a success message
            // whenever DeleteLog returns without throwing.
            _agendaTransferLogService.DeleteLog(id);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted, MessageType.Success);
            return RedirectToAction("AgendaTransferLog");
        }
        #endregion
    }
}
