/*
 * Admin pages and JSON endpoints for managing automation events, all delegating storage to
 * IAutomationEventService. The create and edit posts both run ValidateForm and save through the
 * service when ModelState is valid; otherwise they rebuild the dropdown data with FillModel and
 * the ticket condition models before redisplaying the form. Several JSON actions supply the edit
 * form's dependent dropdowns: the events for an area, the action list, and the value type and
 * options for one action. The log page lists automations for filtering, and LogDataForGrid
 * filters, sorts and pages the log query, turning each row into a localized message through
 * CreateMessageForLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Areas.Admin.Models;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core.Localization;
using RequestorWebMVC.Controllers;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model.OperationMessages;
using System.Linq.Dynamic.Core;
using RequestorWebMVC.Models;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action here, the JSON endpoints included, sits under this ExtendedAuthorize attribute
    /// with the Administrator role.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class AutomationEventsController : Controller
    {
        /// <summary>
        /// Priority and category lookups are used only by GetActionValueTypeAndOptions, to resolve
        /// the ids the form posts.
        /// </summary>
        private readonly IPriorityService _priorityService;
        /// <summary>
        /// Read only by FillModel, which turns every calendar into a dropdown item.
        /// </summary>
        private readonly ICalendarService _calendarService;
        private readonly ICategoryService _categoryService;
        private readonly IAutomationEventService _automationEventService;
        /// <summary>
        /// Backs the log grid; the automation event service never reads logs in this controller.
        /// </summary>
        private readonly IAutomationEventLogService _automationEventLogService;

        public AutomationEventsController(IPriorityService priorityService, ICategoryService categoryService, ICalendarService calendarService, 
            IAutomationEventService automationEventService, IAutomationEventLogService automationEventLogService)
        {
            _automationEventService = automationEventService;
            _categoryService = categoryService;
            _priorityService = priorityService;
            _calendarService = calendarService;
            _automationEventLogService = automationEventLogService;
        }

        public ActionResult Index()
        {
            var model = _automationEventService.GetAll();
            return View(model);
        }

        /// <summary>
        /// A fresh model has no actions, so FillModel only sets the events for the model's default
        /// AreaType and the calendar list.
        /// </summary>
        public ActionResult New()
        {
            var model = new AutomationEventModel();
            FillModel(model);
            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) turns off request validation for this post, so posted fields that
        /// contain markup are not rejected before binding.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult New(AutomationEventModel model)
        {
            // Runs before the IsValid check so the missing-event error joins any binding errors in
            // a single redisplay.
            ValidateForm(model);

            if (ModelState.IsValid)
            {
                // The second argument is true here and false in the Edit post; that flag is the
                // only difference between the two save calls.
                _automationEventService.Save(model.ConvertToAutomationEvent(), true);
                SharedStuff.ShowMessage(this, ControllerResources.AutomationEventsController.AutomationEventWasAdded, MessageType.Success);

                return RedirectToAction("Index");
            }

            // Select lists are not posted back, so after a failed validation they must be rebuilt
            // or the redisplayed view would have empty dropdowns.
            FillModel(model);

            foreach (var condition in model.Conditions)
            {
                // Each posted condition also needs its own option data refilled before the view
                // can render it again.
                TicketConditionModel.FillTicketConditionModel(condition);
            }

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            var model = new AutomationEventModel();

            var automationEvent = _automationEventService.Get(id);

            // Conversion must come before FillModel, because FillModel reads the converted
            // AreaType and Actions to build the matching lists.
            model.ConvertToAutomationEventModel(automationEvent);
            FillModel(model);
            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(AutomationEventModel model)
        {
            ValidateForm(model);

            if (ModelState.IsValid)
            {
                _automationEventService.Save(model.ConvertToAutomationEvent(), false);

                SharedStuff.ShowMessage(this, ControllerResources.AutomationEventsController.AutomationEventWasUpdated, MessageType.Success);

                // After a successful save the user stays on the same event rather than returning
                // to the list.
                return RedirectToAction("Edit", new { id = model.Id });
            }

            FillModel(model);

            foreach (var condition in model.Conditions)
            {
                TicketConditionModel.FillTicketConditionModel(condition);
            }

            return View(model);
        }

        /// <summary>
        /// Requires at least one selected event; a null list and an empty list both fail. The error
        /// is keyed to SelectedEvents so the view can show it next to that field.
        /// </summary>
        private void ValidateForm(AutomationEventModel model)
        {
            if (model.SelectedEvents == null || !model.SelectedEvents.Any())
            {
                ModelState.AddModelError("SelectedEvents",
                    ControllerResources.AutomationEventsController.EventIsRequired);
            }
        }

        /// <summary>
        /// Writes the day count into the shared loaded configuration and saves it at once, so the
        /// change applies across the application, not only to this user.
        /// </summary>
        public JsonResult SetAutomationEventDays(int days)
        {
            RequestorConfig.loadedConfig.ClearLogsSettings.AutomationEventDays = days;
            RequestorConfig.loadedConfig.Save(false);
            return Json(true);
        }

        /// <summary>
        /// Unlike Delete, no confirmation message is queued before the redirect.
        /// </summary>
        public ActionResult Clone(int id)
        {
            _automationEventService.Clone(id);

            return RedirectToAction("Index");
        }

        public ActionResult Delete(int id)
        {
            _automationEventService.Delete(id);
            SharedStuff.ShowMessage(this, ControllerResources.AutomationEventsController.AutomationEventWasDeleted, MessageType.Success);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Always answers success true once the service call returns; an exception from the service
        /// propagates instead of producing a false result.
        /// </summary>
        public JsonResult DisableOrEnable(int id, bool enable)
        {
            _automationEventService.DisableOrEnable(id, enable);
            return Json(new { success = true });
        }

        /// <summary>
        /// The posted id list goes to the service unchanged, so its order is the order the service
        /// receives.
        /// </summary>
        public JsonResult SortAutomationEvent(List<int> sortedIds)
        {
            _automationEventService.SortAutomationEvent(sortedIds);
            return Json(new { success = true });
        }

        /// <summary>
        /// Rebuilds every server-side list the edit view needs. Each existing action gets its own
        /// action list, built from its current action, priority and category so the saved choice
        /// can be shown, and scoped by the current user's provider key. A null Actions collection
        /// is skipped.
        /// </summary>
        private void FillModel(AutomationEventModel model)
        {
            var user = MembershipR.GetUser();

            model.Events = GetEventsForAreaSelectList(model.AreaType);
            model.Calendars = _calendarService.GetAll().Select(sl => new SelectListItem()
            {
                Text = sl.Name,
                Value = sl.Id.ToString()
            }).ToList();
            if (model.Actions != null)
            {
                foreach (var action in model.Actions)
                {
                    action.ActionList = AutomationEventActionDataSource.GetActionListForSelect2(model.AreaType, action.AutomationEventAction, action.PriorityId, action.CategoryId, user.UserProviderKey);
                }
            }
        }

        private List<SelectListItem> GetEventsForAreaSelectList(AutomationEventAreaTypeEnum areaType)
        {
            // The dictionary is rebuilt on each call; an area type without an entry here throws
            // KeyNotFoundException, so a new area needs its event sources added.
            List<AutomationEventSourceEnum> source = new Dictionary<AutomationEventAreaTypeEnum, List<AutomationEventSourceEnum>>
            {
                {AutomationEventAreaTypeEnum.Ticket, new List<AutomationEventSourceEnum> {
                    AutomationEventSourceEnum.CreateNewTicket, AutomationEventSourceEnum.TicketTimer, AutomationEventSourceEnum.TicketStateChange, AutomationEventSourceEnum.TicketCategoryChange, AutomationEventSourceEnum.TicketCustomFormChange }},
                {AutomationEventAreaTypeEnum.User, new List<AutomationEventSourceEnum> {
                    AutomationEventSourceEnum.UserCreated, AutomationEventSourceEnum.UserUpdated, AutomationEventSourceEnum.UserDeleted }},
                {AutomationEventAreaTypeEnum.Customer, new List<AutomationEventSourceEnum> {
                    AutomationEventSourceEnum.CustomerCreated, AutomationEventSourceEnum.CustomerUpdated, AutomationEventSourceEnum.CustomerDeleted }},
                {AutomationEventAreaTypeEnum.TrackTimeRecord, new List<AutomationEventSourceEnum> {
                    AutomationEventSourceEnum.TrackTimeRecordCreated, AutomationEventSourceEnum.TrackTimeRecordUpdated, AutomationEventSourceEnum.TrackTimeRecordDeleted }}
            }[areaType];

            // Value is the enum member name, so model binding can parse the selected item back
            // into AutomationEventSourceEnum; Text is the localized label.
            return source.Select(sl => new SelectListItem()
            {
                Text = Languages.GetText(sl),
                Value = sl.ToString()
            }).ToList();
        }

        /// <summary>
        /// GET is allowed so the form can refetch the event list when the area changes.
        /// </summary>
        public JsonResult GetEventsForAreaJson(AutomationEventAreaTypeEnum areaType)
        {
            return Json(GetEventsForAreaSelectList(areaType), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetActionListForSelect2(AutomationEventAreaTypeEnum areaType)
        {
            var user = MembershipR.GetUser();

            // Action, priority and category are passed as null because no action has been chosen
            // yet when this list is requested.
            return Json(AutomationEventActionDataSource.GetActionListForSelect2(areaType, null, null, null, user.UserProviderKey), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetActionValueTypeAndOptions(AutomationEventActionEnum automationEventAction, int? priorityId, int? categoryId)
        {
            // Lookups happen only for ids that were sent; a missing id passes null through to the
            // data source.
            var priority = priorityId.HasValue ? _priorityService.Get(priorityId.Value) : null;
            var category = categoryId.HasValue ? _categoryService.GetCategory(categoryId.Value) : null;

            var actionOptionValues = AutomationEventActionDataSource.GetOptionValuesByAction(automationEventAction, priority, category);
            return Json(new
            {
                ValueType = AutomationEventActionDataSource.GetActionFieldTypeAndValues(automationEventAction, priority).ToString().ToLower(),
                Options = actionOptionValues.Options,
                Urgency = actionOptionValues.Urgency
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Renders the webhook partial for the requested area with NamePostfix set to "Template".
        /// </summary>
        public PartialViewResult LoadWebhookPartial(AutomationEventAreaTypeEnum area)
        {
            return PartialView("_WebhookTemplate", new AutomationEventWebhookTemplate
            {
                NamePostfix = "Template",
                Area = area
            });
        }

        public ActionResult Log()
        {
            var model = new AutomationLogModel();

            // The dropdown is built from every automation event, giving the log grid its filter
            // choices.
            model.Automations = _automationEventService.GetAll().Select(s => new SelectListItem
            {
                Value = s.Id.ToString(),
                Text = s.Name
            }).ToList();

            return View(model);
        }

        /// <summary>
        /// Paging is one-based. For page 3 with 20 rows, Skip gets 40 and Take gets 20; with 45
        /// matching records the total is ceil(45 / 20.0) = 3 pages.
        /// </summary>
        public JsonResult LogDataForGrid(int page, int rows, string sidx, string sord, int? AutomationEvent, string ObjectName, string Error)
        {
            var calls = _automationEventLogService.GetAllAsQueryable();


            if (!String.IsNullOrEmpty(Error))
            {
                // Convert.ToBoolean accepts only "true" or "false" in any case, and anything else
                // throws a FormatException. The comparison is inverted: a filter value of "true"
                // keeps entries whose Error is false, and "false" keeps entries with errors.
                bool errorConvert = Convert.ToBoolean(Error);
                calls = calls.Where(wh => wh.Error == !errorConvert);
                
            }

            if (AutomationEvent != null)
            {
                // Applied only when an id is given, so leaving the filter empty shows logs for
                // every automation.
                calls = calls.Where(wh => wh.AutomationEventId == AutomationEvent);
            }

            if (!String.IsNullOrEmpty(ObjectName))
            {
                // A substring match on the object name; case sensitivity depends on the query
                // provider.
                calls = calls.Where(wh => wh.ObjectName.Contains(ObjectName));
            }

            // Dynamic LINQ builds the ordering from text. Any sord other than "asc" sorts
            // descending, so sidx "CreatedUtc" with sord "desc" becomes "CreatedUtc descending".
            // Ordering comes before Skip and Take so that pages are cut from a fixed sequence.
            calls = calls.OrderBy(sidx + (sord == "asc" ? "" : " descending"));

            // Counts the filtered query before paging, so records and total describe all matches,
            // not just the current page.
            var totalRecords = calls.Count();
            var jsonData = new
            {
                page,
                total = Math.Ceiling(totalRecords / (double)(rows)),
                records = totalRecords,
                rows = calls.Skip((page - 1) * rows).Take(rows).ToList().Select(sl => new
                {
                    sl.Id,
                    sl.CreatedUtc,
                    createdUtc = TimeZoneInfo.ConvertTimeFromUtc(sl.CreatedUtc, MembershipR.GetUser().TimeZone).ToString(),
                    automationName = sl.AutomationEvent?.Name,
                    sl.AutomationEventId,
                    devMode = sl.AutomationEventId != null,
                    sl.TicketId,
                    sl.ObjectName,
                    isTicket = (sl.TicketId != null),
                    userTrkey = sl.UserProviderKey,
                    isUser = (sl.UserProviderKey != null),
                    customerTrkey = sl.CustomerId,
                    isCustomer = (sl.CustomerId != null),
                    action = sl.Action,
                    actionName = Languages.GetText(sl.Action),
                    hasError = sl.Error,
                    message = CreateMessageForLog(sl),
                    trackTimeId = sl.TrackTimeRecordId,
                    isTrackTime = sl.TrackTimeRecordId != null,
                    eventSource = (int?)sl.EventSource,
                    eventSourceName = (sl.EventSource != null) ? Languages.GetText(sl.EventSource) : ""
                })
            };

            return Json(jsonData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Picks a localized format string by the log's action and fills it from that entry's
        /// fields. Actions with no case return an empty string.
        /// </summary>
        private string CreateMessageForLog(AutomationEventLog log)
        {
            switch (log.Action)
            {
                case AutomationEventActionEnum.AddNote:
                    return String.Format(ControllerResources.AutomationEventsController.NoteWasAdded, log.Note);
                case AutomationEventActionEnum.AddTicketTag:
                    return String.Format(ControllerResources.AutomationEventsController.TicketTagWasAdded, log.TagName);
                case AutomationEventActionEnum.CloseTicket:
                    return String.Format(ControllerResources.AutomationEventsController.TicketWasClosed, log.ObjectName);
                case AutomationEventActionEnum.DeleteTicket:
                    return String.Format(ControllerResources.AutomationEventsController.TicketWasDeleted, log.ObjectName);
                case AutomationEventActionEnum.DeleteTicketTag:
                    return String.Format(ControllerResources.AutomationEventsController.TicketTagWasDeleted, log.TagName);
                case AutomationEventActionEnum.SendEmail:
                    {
                        // A failed send shows a fixed message without the address or subject.
                        if (!log.Error)
                            return String.Format(ControllerResources.AutomationEventsController.EmailWasSent, log.Email, log.Subject);
                        else
                            return ControllerResources.AutomationEventsController.EmailWasNotSent;
                    }
                case AutomationEventActionEnum.SetPriority:
                    {
                        if (log.Error)
                            return ControllerResources.AutomationEventsController.ThePriorityWasNotSet;
                        else
                        {
                            // A null priority type is treated like a matrix priority, so the
                            // message names the impact and urgency; other types show the single
                            // priority value name.
                            if(log.PriorityTypeEnum == null || log.PriorityTypeEnum == PriorityTypeEnum.PriorityMatrix)
                                return String.Format(ControllerResources.AutomationEventsController.ImpactOfPriorityWasChanged, log.PriorityImpactName, log.PriorityUrgencyName);
                            else
                                return String.Format(ControllerResources.AutomationEventsController.PriorityWasSet, log.PriorityValueName);
                        }
                    }
                case AutomationEventActionEnum.SetService:
                    return String.Format(ControllerResources.AutomationEventsController.ServiceWasSet, log.ServiceName);
                case AutomationEventActionEnum.SetSolver:
                    return String.Format(ControllerResources.AutomationEventsController.SolverWasSet, log.SolverFullName);
                case AutomationEventActionEnum.SetTicketType:
                    return String.Format(ControllerResources.AutomationEventsController.TicketTypeWasChanged, log.TicketType);
                case AutomationEventActionEnum.SendWebhook:
                    // The webhook's stored response text is shown as is, without a localized
                    // wrapper, whether or not Error is set.
                    return log.Response;
                case AutomationEventActionEnum.SetCategory:
                    return String.Format(ControllerResources.AutomationEventsController.SetCategory, log.CategoryItemName, log.CategoryName);
                case AutomationEventActionEnum.SetSubject:
                    return String.Format(ControllerResources.AutomationEventsController.SetSubject, log.ObjectName, log.Subject);
                case AutomationEventActionEnum.AddPrefixToSubject:
                    // Uses the same SetSubject message and fields as the SetSubject case.
                    return String.Format(ControllerResources.AutomationEventsController.SetSubject, log.ObjectName, log.Subject);
                case AutomationEventActionEnum.SetSpam:
                {
                    if (log.Error)
                    {
                        return ControllerResources.AutomationEventsController.SetAsSpamError;
                    }

                    // A null Set counts as not spam; only an explicit true gives the spam message.
                    if (log.Set != null && log.Set.Value)
                    {
                        return ControllerResources.AutomationEventsController.SetAsSpam;
                    }

                    return ControllerResources.AutomationEventsController.SetAsNotSpam;
                }
                case AutomationEventActionEnum.CancelPostponementInParentTicket:
                {
                    return String.Format(ControllerResources.AutomationEventsController.ParentTicketsStateWasSetToAnalyzing , log.ObjectName);
                }
                default:
                    return "";
            }
        }

        /// <summary>
        /// Runs the scheduler inside the request and waits for it to finish. Its return value goes
        /// into ViewBag.Message, and the elapsed time is shown as a TimeSpan string such as
        /// "Duration: 00:00:01.2500000".
        /// </summary>
        public ActionResult Run()
        {
            var time = DateTime.UtcNow;

            ViewBag.Message = AutomationEventActionScheduler.Run();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - time);

            return View();
        }
    }
}
