/*
 * Serves an event log page. Index fills the customer dropdown. Two POST actions return the
 * "_Events" partial with one page of events: one filters by customers only, the other by date
 * range, users, customers, types and IP. Both reload actions page the same way, with the page size
 * taken from the "rowCount" cookie, the total counted first, then newest-first ordering and
 * Skip/Take. Each row is mapped through Selector in the current user's time zone.
 * SetUsersHistoryDays writes an events-history day count into the loaded configuration and saves
 * it.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public class EventsController : Controller
    {
        private readonly IEventService _eventService;
        private readonly ICustomerService _customerService;

        public EventsController(IEventService eventService,
            ICustomerService customerService)
        {
            _eventService = eventService;
            _customerService = customerService;
        }

        /// <summary>
        /// Each customer becomes a select item whose value is its Id as a string, for the customer
        /// filter.
        /// </summary>
        public ActionResult Index()
        {
            EventIndexModel model = new EventIndexModel();

            model.Customers.AddRange(_customerService.GetAll().Select(sl => {
                return new SelectListItem()
                {
                    Text = sl.Name,
                    Value = sl.Id.ToString()
                };
            }));

            return View(model);
        }

        [HttpPost]
        public PartialViewResult ReloadCompanyEvents(List<int> companies, int page) {
            var user = MembershipR.GetUser();
            // A missing cookie is replaced only locally and never added to the response, so every
            // request without it uses 50 rows. A non-numeric cookie value makes Convert.ToInt32
            // throw.
            var cookie = Request.Cookies["rowCount"];
            if (cookie == null)
                cookie = new HttpCookie("rowCount", "50");

            EventsWithPagerModel eVMEventsWithPager = new EventsWithPagerModel();
            eVMEventsWithPager.Page = page;
            eVMEventsWithPager.RowCount = Convert.ToInt32(cookie.Value);

            DateTime? filterDateFrom = null;
            DateTime? filterDateTo = null;

            // On top of the service's own filtering, an event is kept when either its own
            // CustomerId or its joined customer's Id is in the chosen list.
            var query = _eventService.GetAllAsQueryable(user.UserProviderKey, filterDateFrom, filterDateTo, null, companies)
            .Where(wh => (wh.eventDb.CustomerId.HasValue && companies.Contains(wh.eventDb.CustomerId.Value)
            || (wh.customer != null && companies.Contains(wh.customer.Id))));

            // The total is counted on the unpaged query so the pager can show every page.
            eVMEventsWithPager.TotalCount = query.Count();

            // For page 3 with 50 rows this skips 100 and takes 50, giving rows 101 to 150. ToList
            // runs the query before Select, so Selector, which makes a membership lookup per row,
            // works in memory on that page only.
            eVMEventsWithPager.Data = query.OrderByDescending(or => or.eventDb.DateAddUTC)
            .Skip(((eVMEventsWithPager.Page - 1) * eVMEventsWithPager.RowCount)).Take(eVMEventsWithPager.RowCount)
            .ToList()
            .Select(Selector(user)).ToList();

            return PartialView("_Events", eVMEventsWithPager);
        }

        [HttpPost]
        public PartialViewResult ReloadEvents(string timespan, List<string> users, List<int> companies, List<int> types, string ip, int page) {
            var user = MembershipR.GetUser();
            var cookie = Request.Cookies["rowCount"];
            if (cookie == null)
                cookie = new HttpCookie("rowCount", "50");

            EventsWithPagerModel eVMEventsWithPager = new EventsWithPagerModel();
            eVMEventsWithPager.Page = page;
            eVMEventsWithPager.RowCount = Convert.ToInt32(cookie.Value);

            DateTime? filterDateFrom = null;
            DateTime? filterDateTo = null;

            if (!String.IsNullOrEmpty(timespan))
            {
                // The timespan is expected as "from-to". A day is added to the end date so the
                // whole last day is included. Both ends are read in the user's time zone and
                // converted to UTC.
                string[] tSplit = timespan.Split(new char[] { '-' });
                filterDateFrom = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(tSplit[0]), user.TimeZone);
                filterDateTo = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(tSplit[1]).AddDays(1), user.TimeZone);
            }

            // Type numbers are cast to EventTypeEnum, and a null list stays null.
            var query = _eventService.GetAllAsQueryable(user.UserProviderKey, filterDateFrom, filterDateTo, users, companies, types != null ? (types.Select(sl => { return (EventTypeEnum)sl; }).ToList()) : null, ip);

            eVMEventsWithPager.TotalCount = query.Count();

            eVMEventsWithPager.Data = query.OrderByDescending(or => or.eventDb.DateAddUTC)
            .Skip(((eVMEventsWithPager.Page - 1) * eVMEventsWithPager.RowCount)).Take(eVMEventsWithPager.RowCount)
            .ToList()
            .Select(Selector(user)).ToList();

            return PartialView("_Events", eVMEventsWithPager);
        }

        [HttpPost]
        public JsonResult SetUsersHistoryDays(int days) {
            // Only the upper bound is clamped, to 999. Zero and negative values pass through
            // unchanged.
            if (days > 999)
                days = 999;
            Requestor.Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.EventsHistoryDays = days;
            Requestor.Application.Core.Config.RequestorConfig.loadedConfig.Save(false);
            return Json(true);
        }

        /// <summary>
        /// The returned mapper captures the requesting user, whose time zone converts every UTC
        /// date in the row.
        /// </summary>
        private static Func<EventListResult, EventModel> Selector(MembershipUserR user)
        {
            return sl => {
                var evM = new EventModel()
                {
                    Id = sl.eventDb.Id,
                    UserProviderKey = sl.eventDb.UserProviderKey
                };

                // This is one membership lookup per event on the page.
                evM.User = MembershipR.GetUserByUserProviderKey(sl.eventDb.UserProviderKey);

                evM.Date = TimeZoneInfo.ConvertTimeFromUtc(sl.eventDb.DateAddUTC, user.TimeZone);
                evM.Type = sl.eventDb.Type;
                evM.FullName = sl.eventDb.FullName;
                evM.Ip = sl.eventDb.Ip;
                evM.Os = sl.eventDb.Os;
                evM.IsAvailable = sl.eventDb.IsAvailable;
                evM.Browser = sl.eventDb.Browser;
                evM.TicketExists = sl.ticketExist;
                evM.TicketAccess = sl.ticketAccess;
                evM.TicketId = sl.eventDb.TicketId;
                evM.TicketSubject = sl.eventDb.TicketSubject;
                evM.TicketRef = sl.eventDb.TicketRef;
                evM.TrackTimeRecordId = sl.eventDb.TrackTimeRecordId;
                // A missing time-record date stays null, and any other value is converted to the
                // user's time zone.
                evM.TrackTimeRecordDateCreated = sl.eventDb.TrackTimeRecordDateCreatedUtc == null ? (DateTime?)null : TimeZoneInfo.ConvertTimeFromUtc(sl.eventDb.TrackTimeRecordDateCreatedUtc.Value, user.TimeZone);
                evM.TrackTimeRecordDescription = sl.eventDb.TrackTimeRecordDescription;
                // The name and Id stored on the event win. Otherwise the joined customer's values
                // are used, and the result is null when neither exists.
                evM.CustomerName = sl.eventDb.CustomerName ?? sl.customer?.Name;
                evM.CustomerId = sl.eventDb.CustomerId ?? sl.customer?.Id;
                evM.PriorityName = sl.eventDb.PriorityName;
                evM.OldValue = sl.eventDb.OldValue;
                evM.NewValue = sl.eventDb.NewValue;
                evM.PropertyName = sl.eventDb.PropertyName;
                return evM;
            };
        }
    }
}
