using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The scheduler's calendars (the administration menu and the layout link Index): the calendars the user sees
    /// (010's _CalendarSchedulersTable), one added by name and one deleted; an event of the ticket page's calendar
    /// box added, changed or deleted, over
    /// ICalendarSchedulerService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator")]
    public class CalendarSchedulerController : Controller
    {
        private readonly ICalendarSchedulerService _calendarSchedulerService;

        public CalendarSchedulerController(ICalendarSchedulerService calendarSchedulerService)
        {
            _calendarSchedulerService = calendarSchedulerService;
        }

        public ActionResult Index()
        {
            var user = MembershipR.GetUser();
            var model = _calendarSchedulerService.GetCalendarSchedulers(user.UserProviderKey).ToList()
                .Select(s => new CalendarSchedulerViewModel { Id = s.Id, Name = s.Name, Color = s.Color, OthersCanAddNewEvent = s.OthersCanAddNewEvent, IsMine = s.UserProviderKey == user.UserProviderKey || user.IsAdministrator })
                .OrderBy(o => o.Name).ToList();
            return View(model);
        }

        [HttpPost]
        public ActionResult Add(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || _calendarSchedulerService.ExistCalendarScheduler(name))
            {
                SharedStuff.ShowMessage(this, GlobalResources.Global.Error, MessageType.Error);
                return RedirectToAction("Index");
            }
            _calendarSchedulerService.AddCalendarScheduler(name);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            var user = MembershipR.GetUser();
            _calendarSchedulerService.DeleteCalendarScheduler(id, user.UserProviderKey, user.IsAdministrator);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// An event of the ticket page's calendar box (010's _TicketView-CalendarsEvents): a new one when id is
        /// empty, else the stored one. The dates come in the user's format, the times as the browser's times of
        /// day; both are read in the user's time zone.
        /// </summary>
        [HttpPost]
        public JsonResult AddEvent(int? id, string location, string name, string description, bool allDay, int calendarId, bool sendReminderForEveryone,
            List<ReminderModel> reminderCollection, int? typeId, DateTime startDate, DateTime? startTime, DateTime endDate, DateTime? endTime, List<int> ticketIds)
        {
            var user = MembershipR.GetUser();
            Func<DateTime, DateTime?, DateTime> toUtc = (date, time) => TimeZoneInfo.ConvertTimeToUtc(
                date.Date + (allDay || !time.HasValue ? TimeSpan.Zero : TimeZoneInfo.ConvertTime(time.Value, user.TimeZone).TimeOfDay), user.TimeZone);
            var reminders = (reminderCollection ?? new List<ReminderModel>())
                .Select(r => new CalendarSchedulerEventReminder { Id = r.Id ?? 0, Type = r.Type, Minutes = r.Time }).ToList();
            if (id.HasValue)
            {
                _calendarSchedulerService.UpdateEventClassic(id.Value, toUtc(startDate, startTime), toUtc(endDate, endTime), name, location, allDay, description, calendarId,
                    user.UserProviderKey, sendReminderForEveryone, typeId, reminders.Where(r => r.Id > 0).ToList(), reminders.Where(r => r.Id == 0).ToList(), ticketIds);
                return Json(id.Value);
            }
            return Json(_calendarSchedulerService.InsertEventClassic(toUtc(startDate, startTime), toUtc(endDate, endTime), name, location, allDay, description, user.FullName,
                user.UserProviderKey, calendarId, sendReminderForEveryone, typeId, reminders, ticketIds));
        }

        [HttpPost]
        public JsonResult DeleteEvent(int id)
        {
            _calendarSchedulerService.DeleteEventClassic(id);
            return Json(true);
        }
    }
}
