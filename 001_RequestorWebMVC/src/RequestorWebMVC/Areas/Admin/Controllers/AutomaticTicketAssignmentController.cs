/*
 * Admin MVC controller for automatic ticket assignment rules, each with an index, an enabled flag
 * and a name. It covers their create, edit, clone, delete, enable, reorder and manual run actions,
 * plus two jqGrid-style JSON log feeds and a few global config settings. Every action hands its
 * work to the injected services or to the shared RequestorConfig. The only controller-side logic
 * is form redisplay, grid filtering, paging and sorting, and the conversion of UTC timestamps to
 * the viewing user's time zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;
using Requestor.Application.Core.Config;
using RequestorWebMVC.Models.Attributes;
using System.Linq.Dynamic.Core;
using Requestor.Application.Core.Schedulers;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using RequestorWebMVC.Controllers;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action in the controller sits behind ExtendedAuthorize with the Administrator role.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class AutomaticTicketAssignmentController : Controller
    {
        private readonly IAutomaticTicketAssignmentService _automaticTicketAssignmentService;
        private readonly ICustomFormService _customFormService;
        private readonly IOperatorGroupService _operatorGroupService;
        private readonly IPriorityService _priorityService;
        private readonly IServiceService _serviceService;
        private readonly IUserService _userService;
        private readonly IEventService _eventService;

        /// <summary>
        /// The services are supplied by constructor injection and stored in readonly fields, so
        /// they stay fixed for the life of the controller.
        /// </summary>
        public AutomaticTicketAssignmentController(IPriorityService priorityService,
            IAutomaticTicketAssignmentService automaticTicketAssignmentService,
            IOperatorGroupService operatorGroupService, IServiceService serviceService, IUserService userService, ICustomFormService customFormService, IEventService eventService)
        {
            _priorityService = priorityService;
            _automaticTicketAssignmentService = automaticTicketAssignmentService;
            _operatorGroupService = operatorGroupService;
            _serviceService = serviceService;
            _userService = userService;
            _customFormService = customFormService;
            _eventService = eventService;
        }

        public ActionResult Index()
        {
            // The projection runs inside the query, so only the id, index, enabled flag and name
            // of each rule are read before ToList materializes the list.
            var model = _automaticTicketAssignmentService.AutomaticTicketAssignmentsQueryable().Select(sl =>
                new AutomaticTicketAssignmentIndexModel()
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    Enable = sl.Enable,
                    Name = sl.Name
                    
                }).ToList();

            return View(model);
        }

        #region New / Edit / Delete

        /// <summary>
        /// New
        /// </summary>
        /// <returns></returns>
        public ActionResult New()
        {
            AutomaticTicketAssignmentModel model = new AutomaticTicketAssignmentModel();
            // Fills the lookup lists (operator groups, service tree, skills) that the empty form
            // needs for its selectors.
            FillModel(ref model);
            return View(model);
        }

        /// <summary>
        /// New
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult New(AutomaticTicketAssignmentModel model)
        {
            if (ModelState.IsValid)
            {
                // New passes true as the last argument and Edit passes false, and that is the only
                // difference between the two saves.
                _automaticTicketAssignmentService.SaveAutomaticTicketAssignment(model.ConvertToAutomaticTicketAssignment(),model.SelectedOperatorGroups, model.SelectedServices, true);


                SharedStuff.ShowMessage(this, $"Automatické přiřazení požadavaku bylo vytvořeno.",
                    Requestor.Domain.Model.OperationMessages.MessageType.Success);

                return RedirectToAction(nameof(Index));
            }
            
            // When validation fails the posted model comes back without its lookup lists, so they
            // are rebuilt before the view is shown again.
            FillModel(ref model);

            // Each posted condition is also refilled through FillTicketConditionModel, so the
            // redisplayed condition rows have their data again.
            foreach (TicketConditionModel con in model.Conditions)
            {
                TicketConditionModel.FillTicketConditionModel(con);
            }
            
            return View(model);
        }

        /// <summary>
        /// Edit
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Edit(int id)
        {
            // Loads the stored rule by id and wraps it in the edit model, then adds the same
            // lookup lists as New.
            AutomaticTicketAssignmentModel model = new AutomaticTicketAssignmentModel(_automaticTicketAssignmentService.GetAutomaticTicketAssignment(id));
            FillModel(ref model);
            return View(model);
        }
        
        /// <summary>
        /// Edit
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Edit(AutomaticTicketAssignmentModel model)
        {
            if (ModelState.IsValid)
            {
                _automaticTicketAssignmentService.SaveAutomaticTicketAssignment(model.ConvertToAutomaticTicketAssignment(), model.SelectedOperatorGroups, model.SelectedServices, false);
                SharedStuff.ShowMessage(this, $"Automatické přiřazení požadavků bylo úspěšně uloženo.", Requestor.Domain.Model.OperationMessages.MessageType.Success);

                // A successful save redirects back to Edit for the same id, so refreshing the page
                // reloads it instead of posting again.
                return RedirectToAction(nameof(Edit), new { id = model.Id });
            }
            
            FillModel(ref model);

            foreach (TicketConditionModel con in model.Conditions)
            {
                TicketConditionModel.FillTicketConditionModel(con);
            }

            return View(model);
        }

        /// <summary>
        /// Log
        /// </summary>
        /// <returns></returns>
        public ActionResult Log()
        {
            return View();
        }

        /// <summary>
        /// logs
        /// </summary>
        /// <param name="page"></param>
        /// <param name="rows"></param>
        /// <param name="sidx"></param>
        /// <param name="sord"></param>
        /// <param name="AutomaticTicketAssignmentName"></param>
        /// <param name="TicketRef"></param>
        /// <param name="UserFullName"></param>
        /// <returns></returns>
        public JsonResult LogDataForGrid(int page, int rows, string sidx, string sord,
           string AutomaticTicketAssignmentName, string TicketRef,
           string UserFullName)
        {
            // Each non-empty filter adds a Contains condition to the queryable, and the database
            // does the filtering before any paging.
            var logs = _automaticTicketAssignmentService.AutomaticTicketAssignmentLogsQueryable();

            if (!string.IsNullOrEmpty(AutomaticTicketAssignmentName)) logs = logs.Where(wh => wh.AutomaticTicketAssignmentName.Contains(AutomaticTicketAssignmentName));
            if (!string.IsNullOrEmpty(TicketRef)) logs = logs.Where(wh => wh.TicketRef.Contains(TicketRef));
            if (!string.IsNullOrEmpty(UserFullName)) logs = logs.Where(wh => wh.UserFullName.Contains(UserFullName));

            // Dynamic LINQ gets the sort column as text, so sidx must look like an identifier or
            // dotted property path, for example Ticket.Id. Anything else, or an empty value, falls
            // back to Id.
            if (string.IsNullOrEmpty(sidx) || !Regex.IsMatch(sidx, @"^[A-Za-z_][A-Za-z0-9_.]*$")) sidx = "Id";

            // Only the exact value asc sorts ascending; null or any other sord value gives
            // descending.
            logs = logs.OrderBy(sidx + (sord == "asc" ? "" : " descending"));

            // Example: page 3 with rows 50 skips 100 and takes 50. ToList comes before Select, so
            // the time zone conversion and the membership lookups run in memory on that one page.
            // TicketREF comes from the linked ticket and is null once the ticket is gone;
            // TicketRef is the value stored on the log entry.
            var rows1 = logs.Skip((page - 1) * rows).Take(rows).ToList().Select(sl => new { sl.Id, sl.CreatedUtc, Date = TimeZoneInfo.ConvertTimeFromUtc(sl.CreatedUtc, MembershipR.GetUser().TimeZone).ToString(), AutomaticTicketAssignmentName = sl.AutomaticTicketAssignmentName, AutomaticTicketAssignmentId = sl.AutomaticTicketAssignmentId, AutomaticTicketAssignmentIdHasValue = sl.AutomaticTicketAssignmentId.HasValue, TicketId = sl.TicketId, TicketREF = sl.Ticket?.TicketREF, TicketRef = sl.TicketRef, TicketExist = sl.Ticket != null, UserFullName = sl.UserFullName, UserProviderKey = sl.UserProviderKey, UserExist = MembershipR.GetUserByUserProviderKey(sl.UserProviderKey)!=null});


            // The page count is rounded up, so 101 records at 50 rows give a total of 3 pages.
            return Json(new { page = page, total = Math.Ceiling((double)logs.Count() / (double)rows), rows = rows1, records = logs.Count() }, JsonRequestBehavior.AllowGet);
        }

        
        /// <summary>
        /// SetAutomationTicketAssingmentDays
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public JsonResult SetAutomationTicketAssingmentDays(int days)
        {
            // The new retention value is written to the shared loaded config and then saved, so
            // every later reader of loadedConfig sees it.
            RequestorConfig.loadedConfig.ClearLogsSettings.AutomaticTicketAssignmentDays = days;
            RequestorConfig.loadedConfig.Save();
            return Json(true);
        }

        /// <summary>
        /// ChangeUserAvailabilityLog
        /// </summary>
        /// <returns></returns>
        public ActionResult ChangeUserAvailabilityLog()
        {
            return View();
        }

        /// <summary>
        /// ChangeUserAvailabilityLogDataForGrid
        /// </summary>
        /// <param name="page"></param>
        /// <param name="rows"></param>
        /// <param name="sidx"></param>
        /// <param name="sord"></param>
        /// <param name="FullName"></param>
        /// <param name="IsAvailable"></param>
        /// <returns></returns>
        public JsonResult ChangeUserAvailabilityLogDataForGrid(int page, int rows, string sidx, string sord,
           string FullName,bool? IsAvailable)
        {
            // The current user gives the provider key for the event query and the time zone for
            // the displayed dates.
            var user = MembershipR.GetUser();

            if (Request.Cookies["rowCount"] == null)
            {

                var cookie = new HttpCookie("rowCount") { Value = "50" };

            }

            // The event query is narrowed to the availability-change event type only.
            var eventstype = new List<EventTypeEnum>() { EventTypeEnum.ChangeAvailabilityInAutomaticTicketAssignment };

            DateTime? dateFrom = null;
            DateTime? dateTo = null;

            // Both dates are passed as null, so no date range limits the events.
            IQueryable<Requestor.Domain.Model.DataTypes.EventListResult> events = _eventService.GetAllAsQueryable(user.UserProviderKey, dateFrom, dateTo, null, null, eventstype);

            if (!string.IsNullOrEmpty(FullName)) events = events.Where(wh => wh.eventDb.FullName.Contains(FullName));
            // A null IsAvailable skips this filter, so both available and unavailable changes are
            // returned.
            if (IsAvailable != null)  events = events.Where(wh => wh.eventDb.IsAvailable == IsAvailable);
            
            // The count is taken after the filters but before paging, so it covers every matching
            // event.
            var total = events.Count();

            // Events are always ordered oldest first; sidx and sord are not used in this method.
            events = events.OrderBy(o => o.eventDb.DateAddUTC);
            
            // The page is materialized before projection, so the membership lookups, Url.Action
            // and the time zone conversion run in memory. The stored customer name and id on the
            // event are used first, with the linked customer as a fallback.
            var rows1 = events.Skip((page - 1) * rows).Take(rows).ToList().Select(sl => new
            {
                Id = sl.eventDb.Id,
                UserProviderKey = sl.eventDb.UserProviderKey,
                Initials = MembershipR.GetUserByUserProviderKey(sl.eventDb.UserProviderKey)?.Initials,
                Color = MembershipR.GetUserByUserProviderKey(sl.eventDb.UserProviderKey)?.Color,
                Avatar =
                    Url.Action("GetUserAvatar", "Account",
                        new { userProvidersKey = sl.eventDb.UserProviderKey, updateAction = "timeline-badge badge-smaller inline", search = "" }),
                Date = TimeZoneInfo.ConvertTimeFromUtc(sl.eventDb.DateAddUTC, user.TimeZone).ToString(),
                Type = sl.eventDb.Type,
                FullName = sl.eventDb.FullName,
                Ip = sl.eventDb.Ip,
                Os = sl.eventDb.Os,
                Browser = sl.eventDb.Browser,
                TicketExist = sl.ticketExist,
                TicketAccess = sl.ticketAccess,
                TicketId = sl.eventDb.TicketId,
                TicketSubject = sl.eventDb.TicketSubject,
                TicketRef = sl.eventDb.TicketRef,
                CustomerName = sl.eventDb.CustomerName ?? sl.customer?.Name,
                CustomerId = sl.eventDb.CustomerId != null ? sl.eventDb.CustomerId : sl.customer?.Id,
                sl.eventDb.PriorityName, 
                sl.eventDb.OldValue,
                sl.eventDb.NewValue,
                sl.eventDb.IsAvailable,
                sl.eventDb.PropertyName
            }).ToList();

            return Json(new { page = page, total = Math.Ceiling((double)total / (double)rows), records = total, rows = rows1 }, JsonRequestBehavior.AllowGet);
        }
        
        #endregion

        /// <summary>
        /// Delete accepts only POST requests that carry a valid anti-forgery token.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            _automaticTicketAssignmentService.DeleteAutomaticTicketAssignment(id);
            return RedirectToAction( "Index");
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Clone(int id)
        {
            // The service makes the copy, and the action then returns to the list, where the clone
            // appears.
            _automaticTicketAssignmentService.CloneAutomaticTicketAssignment(id);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// disableOrEnableAutomaticTicketAssignment
        /// </summary>
        /// <param name="id"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public JsonResult DisableOrEnable(int id, bool enable)
        {
            // Sets the enabled flag of one rule from the AJAX call and always reports success to
            // the client.
            _automaticTicketAssignmentService.DisableOrEnableAutomaticTicketAssignment(id, enable);
            return Json(new { success = true });
        }

        /// <summary>
        /// EditSettings
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ActionResult EditSettings(AutomaticTicketAssignmentSettingsModel model)
        {

            // The toolbar button style is a global config value, saved at once for all users.
            RequestorConfig.loadedConfig.AutomaticTicketAssignmentToolbarButtonStyle = model.AutomaticTicketAssignmentToolbarButtonStyle;

            RequestorConfig.loadedConfig.Save();

            return Json(true);
        }

        #region Private Methods

        private void FillModel(ref AutomaticTicketAssignmentModel model)
        {
            // The operator group options are rebuilt from the ids already selected, so a
            // redisplayed form keeps what the user chose.
            model.OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(model.SelectedOperatorGroups);
            model.ServiceTree = _serviceService.GetServiceTreeForDDL();
            model.Skills = _userService.GetAllSkillsAsQueryable().Select(sl => new SelectListItem() { Value = sl.Id.ToString(), Text = sl.Name }).ToList();
            // AnySkill is true when at least one skill exists, and the view can use it to decide
            // whether skill options apply.
            model.AnySkill = model.Skills.Any();
        }

        /// <summary>
        /// Sort AutomaticTicketAssignment
        /// </summary>
        /// <param name="sortedIds"></param>
        /// <returns></returns>
        public JsonResult SortAutomaticTicketAssignment(List<int> sortedIds)
        {
            // The service receives the ids in their new display order and sets each rule's order
            // from it.
            _automaticTicketAssignmentService.SortAutomaticTicketAssignment(sortedIds);
            return Json(new { success = true });
        }
        #endregion

        #region CurrentOperatorSkills
        
        public ActionResult CurrentOperatorsAvailabilities()
        {
            // Gets the per-operator assignment data and materializes it into the view model.
            var data = _automaticTicketAssignmentService.AutomaticTicketAssignmentsByOperators();

            var model = new AutomaticTicketAssignmentByOperatorsModel() { Data = data.ToList() };


            return View(model);
        }
        
        #endregion

        public ActionResult Run()
        {
            // The scheduler runs on the request thread, and its returned message is shown with the
            // elapsed time, a TimeSpan measured in UTC.
            var start = DateTime.UtcNow;

            ViewBag.Message = AutomaticTicketAssignmentScheduler.Run();

            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - start);

            return View();
        }



    }
}
