/*
 * An admin controller that lets background jobs be run by hand, times each run, and shows
 * scheduler logs. Each run action notes the UTC start time, calls a static Run-style method, and
 * passes that method's result and the elapsed time to its view through ViewBag. Index lists
 * scheduler logs for the current user. TicketSchedulerLog renders a grid whose rows are fetched
 * from TicketSchedulerLogData.
 */
using Requestor.Application.Interfaces;
using System.Web;
using System.Web.Mvc;
using System.Linq;
using RequestorWebMVC.Models.Administration;
using System;
using RequestorWebMVC.Models;
using Newtonsoft.Json;
using System.Linq.Expressions;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Schedulers;
using Requestor.Application.Core.Notifications;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The attribute sits on the class, so it covers every action below.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SchedulerController : Controller
    {
        private ISchedulerService _schedulerLogService;
        private IServiceService _serviceService;
        private IEmailQueueService _emailQueueService;
        /// <summary>
        /// Used only by TicketSchedulerLogData to read the ticket scheduler logs.
        /// </summary>
        private readonly ITicketSchedulerService _ticketSchedulerService;

        public SchedulerController(ISchedulerService schedulerLogService, IServiceService serviceService, IEmailQueueService emailQueueService, ITicketSchedulerService ticketSchedulerService)
        {
            _schedulerLogService = schedulerLogService;
            _serviceService = serviceService;
            _emailQueueService = emailQueueService;
            _ticketSchedulerService = ticketSchedulerService;
        }

        public ActionResult MakeDeadlineNotifications()
        {
            // Subtracting this start time from UtcNow gives a TimeSpan, which string concatenation
            // formats; a 1.25 second run shows as "Duration: 00:00:01.2500000".
            var startTime = DateTime.UtcNow;
            ViewBag.DeadlineNotifications = DeadlineWarning.MakeDeadlineWarningNotifications().ToString();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - startTime);
            return View();
        }

        public ActionResult ArchiveTickets()
        {
            var startTime = DateTime.UtcNow;
            // The job's return value is shown as a string under ViewBag.Count.
            ViewBag.Count = ArchiveScheduler.Run().ToString();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - startTime);
            return View();
        }

        public ActionResult Index()
        {
            var viewModel = new SchedulersListModel()
            {
                SchedulerLogs = _schedulerLogService.GetAllSchedulerLogs(),
                User = MembershipR.GetUser()
            };

            return View(viewModel);
        }

        public ActionResult TicketSchedulerLog()
        {
            var model = new TicketSchedulerLogsJqGridModel();
            model.TicketSchedulerLogsGrid.ID = "TicketSchedulerLogsGrid";
            // The grid loads its rows from this URL, so it must match the JSON action's name.
            model.TicketSchedulerLogsGrid.DataUrl = Url.Action("TicketSchedulerLogData");
            return View(model);
        }

        public JsonResult TicketSchedulerLogData()
        {
            // The current user's TimeZone is needed to turn stored UTC dates into local times.
            var user = MembershipR.GetUser();

            var model = new TicketSchedulerLogsJqGridModel();
            // ToList reads every log into memory, so the projection below, with its Url.Action and
            // HttpUtility calls, runs as in-memory LINQ; AsQueryable then hands that list to
            // DataBind.
            var dataSource = _ticketSchedulerService.AllLogs().Select(eql => eql).ToList().AsQueryable();
            var data = dataSource.Select(eql => new
            {
                eql.Id,
                DateAdd = eql.DateAddUtc == DateTime.MinValue ? null : (DateTime?)TimeZoneInfo.ConvertTimeFromUtc(eql.DateAddUtc, user.TimeZone),
                Scheduler = eql.TicketSchedulerId.HasValue ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(Url.Action("Edit", "TicketSchedulerManager", new { controller = "TicketSchedulerManager", id = eql.TicketSchedulerId})) +  "\" >" + HttpUtility.HtmlEncode(eql.Scheduler.Name) + "</a>" : "",
                Ticket = eql.TicketId.HasValue ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(Url.Action("Show", "Tickets", new { controller = "Tickets", id = eql.TicketRef })) + "\" >" + HttpUtility.HtmlEncode(eql.TicketRef) + "</a>" : HttpUtility.HtmlEncode(eql.TicketRef)
            });
            // DataBind turns the projected rows into the grid's JSON response.
            return model.TicketSchedulerLogsGrid.DataBind(data);
        }

        //**********************************
        // Postpone until schedulers
        //**********************************

        public ActionResult PostponeUntilRun()
        {
            var startTime = DateTime.UtcNow;
            // The Run result is shown under TicketsPostponementCanceled.
            ViewBag.TicketsPostponementCanceled = TicketPosponedUntilScheduler.Run().ToString();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - startTime);
            return View();
        }

        //**********************************
        // Push notification schedulers
        //**********************************

        public ActionResult PushNotificationsRun()
        {
            var startTime = DateTime.UtcNow;
            // No result is kept from this run, so the view gets only the duration.
            PushNotificationScheduler.Run();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - startTime);
            return View();
        }
        
        //**********************************
        // Calendar Schedulers
        //**********************************

        public ActionResult CalendarSchedulerRun()
        {
            var startTime = DateTime.UtcNow;
            // As with push notifications, only the elapsed time reaches the view.
            CalendarSchedulerScheduler.Run();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - startTime);
            return View();
        }

        //**********************************
        // Satisfaction Schedulers
        //**********************************

        public ActionResult SatisfactionSchedulerRun()
        {
            var startTime = DateTime.UtcNow;
            // The Run result is shown under ViewBag.Count.
            ViewBag.Count = SatisfactionScheduler.Run().ToString();
            ViewBag.Duration = "Duration: " + (DateTime.UtcNow - startTime);
            return View();
        }
    }
}
