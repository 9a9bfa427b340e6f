/*
 * Administrator-only MVC controller that maintains working calendars and their holidays. New and
 * Edit posts go through ValidateForm, which turns each weekday's text intervals into parsed
 * TimeOfDay intervals. The controller then writes the calendar and all seven weekdays through the
 * calendar service, and each mutating path ends by calling _unitOfWork.SaveChanges. Holiday
 * actions import a locality's holidays for one year, skipping date ranges that already exist, and
 * save, delete or copy single holidays. HolidaysGridData serves filtered, sorted, paged rows to a
 * jqGrid, where the computed "Expired" column is filtered by date instead of by the dynamic-LINQ
 * condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;
using Requestor.Application.Core.Holidays;
using Requestor.Domain.Model.DataTypes;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class CalendarsController : Controller
    {
        #region private variables
        /// <summary>
        /// Injected and used to commit the changes made through _calendarService.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private ICalendarService _calendarService;
        #endregion

        #region constructor
        public CalendarsController(IUnitOfWork unitOfWork, ICalendarService calendarService)
        {
            this._unitOfWork = unitOfWork;
            this._calendarService = calendarService;
        }
        #endregion

        public ActionResult Index()
        {
            return View(new CalendarListModel {Calendars = _calendarService.GetAll()});
        }

        /// <summary>
        /// Returns false with the first problem found in error, checking in this order: a blank
        /// name, then per working day, then at least one working day. intervals gets seven slots
        /// indexed by the DayOfWeek value, so 0 is Sunday; a slot stays null for days that are off
        /// or all-day. For example, Monday (i = 1), working and not all-day, with one valid range
        /// gets intervals[1] holding one Interval. model.WorkingDays, AllDays and WorkingIntervals
        /// are read at indexes 0 to 6.
        /// </summary>
        private bool ValidateForm(out string error, out IEnumerable<Interval<TimeOfDay>>[] intervals, CalendarModel model)
        {
            error = null;
            // The slots are created as List instances, which the IList cast below relies on when
            // adding.
            intervals = new List<Interval<TimeOfDay>>[7];
            
            if (string.IsNullOrWhiteSpace(model.Name))
            {
                // For a blank name the message is the localized "Name" resource itself.
                error = GlobalResources.Global.Name;
                return false;
            }

            var isAnyWorkDay = false;
            for (var i = 0; i < 7; i++)
            {
                // Only accumulated here; the "no working day" check runs after the loop.
                isAnyWorkDay |= model.WorkingDays[i];
                // Day name in the current culture, used only in the error messages.
                var dayName = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetDayName((DayOfWeek)i);
                // All-day working days need no intervals and are not parsed.
                if (model.WorkingDays[i] && !model.AllDays[i])
                {
                    if (model.WorkingIntervals[i] == null ||
                        model.WorkingIntervals[i].Count == 0)
                    {
                        error = string.Format(ControllerResources.CalendarsController.NoInterval, dayName);
                        return false;
                    }
                    foreach (var interval in model.WorkingIntervals[i])
                    {
                        TimeOfDay from, till;

                        if (!TimeOfDay.TryParse(interval.From, out from))
                        {
                            error = string.Format(ControllerResources.CalendarsController.WrongFrom, dayName);
                            return false;
                        }

                        if (!TimeOfDay.TryParse(interval.Till, out till))
                        {
                            error = string.Format(ControllerResources.CalendarsController.WrongTill, dayName);
                            return false;
                        }

                        // Empty or reversed ranges are rejected, e.g. From equal to Till.
                        if (from >= till)
                        {
                            error = string.Format(ControllerResources.CalendarsController.WrongInterval, dayName);
                            return false;
                        }

                        // Created lazily, so a working day's slot is non-null only once a valid
                        // interval is added.
                        if (intervals[i] == null)
                        {
                            intervals[i] = new List<Interval<TimeOfDay>>();
                        }
                        ((IList<Interval<TimeOfDay>>)intervals[i]).Add(Interval<TimeOfDay>.Create(from, till));
                    }
                }
            }
            if (!isAnyWorkDay)
            {
                error = ControllerResources.CalendarsController.NoWorkingDay;
                return false;
            }

            return true;
        }

        public ActionResult New()
        {
            CalendarModel model = new CalendarModel();
            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        public JsonResult New(CalendarModel model)
        {
            string error;
            IEnumerable<Interval<TimeOfDay>>[] intervals;
            if (!ValidateForm(out error, out intervals, model))
            {
                return Json(new { success = false, message = error });
            }

            var calendar = new Calendar
            {
                Name = model.Name,
                Description = model.Description,
                Color = model.Color,
                TimeZone = model.TimeZone,
            };

            // Saved before the weekday loop, which passes calendar.Id to SetCalendarWeekDay.
            _calendarService.Insert(calendar);
            _unitOfWork.SaveChanges();

            for (int i = 0; i < 7; i++)
            {
                // Passes null intervals for days that are off or all-day.
                _calendarService.SetCalendarWeekDay(calendar.Id, i, model.WorkingDays[i], model.AllDays[i], intervals[i]);
            }

            _unitOfWork.SaveChanges();

            return Json(new { success = true, message = ControllerResources.CalendarsController.CalendarCreated });
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Edit(int id)
        {
            var model = new CalendarModel(_calendarService.Get(id));
            return View(model);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult Edit(int id, CalendarModel model)
        {
            string error;
            IEnumerable<Interval<TimeOfDay>>[] intervals;
            if (!ValidateForm(out error, out intervals, model))
            {
                return Json(new { success = false, message = error });
            }

            var calendar = _calendarService.Get(id);
            calendar.Name = model.Name;
            calendar.Description = model.Description;
            calendar.Color = model.Color;
            calendar.TimeZone = model.TimeZone;

            // Unlike New, the calendar already has its Id, so one SaveChanges after the weekday
            // loop is enough.
            _calendarService.Update(calendar);
            for (int i = 0; i < 7; i++)
            {
                _calendarService.SetCalendarWeekDay(calendar.Id, i, model.WorkingDays[i], model.AllDays[i], intervals[i]);
            }
            _unitOfWork.SaveChanges();

            return Json(new { success = true, message = ControllerResources.CalendarsController.CalendarSaved });
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Deletion is refused while any SLA goal or chat profile refers to the calendar. The
            // SLA check comes first, so when both exist only the SLA message is shown. The names
            // are quoted and de-duplicated, so two goals of one SLA named Gold list "Gold" once.
            // Every path redirects to Index.
            var calendar = _calendarService.Get(id);
            if (calendar.SlaGoals.Count > 0)
            {
                SharedStuff.ShowMessage(this,
                    string.Format(
                        ControllerResources.CalendarsController.CannotDeleteDueToSLA,
                        string.Join(", ", calendar.SlaGoals.Select(x => "\"" + x.Sla.Name + "\"").Distinct().ToArray())
                    ), Requestor.Domain.Model.OperationMessages.MessageType.Error);
            }
            else if (calendar.ChatProfiles.Count > 0)
            {
                SharedStuff.ShowMessage(this,
                    string.Format(
                        ControllerResources.CalendarsController.CannotDeleteDueToChatProfile,
                        string.Join(", ", calendar.ChatProfiles.Select(x => "\"" + x.Name + "\"").Distinct().ToArray())
                    ), Requestor.Domain.Model.OperationMessages.MessageType.Error);
            }
            else
            {
                _calendarService.Delete(id);
                _unitOfWork.SaveChanges();
                SharedStuff.ShowMessage(this, ControllerResources.CalendarsController.CalendarDeleted, Requestor.Domain.Model.OperationMessages.MessageType.Success);
            }
            return RedirectToAction("Index");
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Copy(int id)
        {
            _calendarService.Copy(id);
            _unitOfWork.SaveChanges();
            SharedStuff.ShowMessage(this, ControllerResources.CalendarsController.CalendarCreated, Requestor.Domain.Model.OperationMessages.MessageType.Success);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Combines two hash codes as (17 * 31 + hash1) * 31 + hash2. For example, hash1 = 1 and
        /// hash2 = 2 gives (527 + 1) * 31 + 2 = 16370. Equal date pairs always produce equal
        /// values, which is what the holiday import compares.
        /// </summary>
        private static int ComputeHash(int hash1, int hash2)
        {
            var result = unchecked(17 * 31);
            result = result + hash1;
            result = result * 31 + hash2;
            return result;
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult ImportHolidays(int calendarId, CalendarHolidaysImport holidaysImport)
        {
            // Import years are limited to 2012 through 2099 inclusive.
            if (holidaysImport.Year < 2012 || holidaysImport.Year > 2099)
            {
                return Json(new { success = false, message = LocalResources.Calendars._Calendar.Year });
            }

            // SingleOrDefault throws if more than one country has the same name; no match returns
            // NotFound.
            var holidays = LocalityHolidays.Load().Countries.SingleOrDefault(c => c.Name == holidaysImport.Locality);
            if (holidays == null)
            {
                return Json(new { success = false, message = GlobalResources.Global.NotFound });
            }

            // Hashes of the From/Until pairs of this calendar's holidays that start within the
            // import year. ToArray brings the rows into memory before GetHashCode is called.
            var validationHelper =
                _calendarService.SelectHolidays(calendarId)
                    .Where(h => h.FromDate >= new DateTime(holidaysImport.Year, 1, 1) && h.FromDate <= new DateTime(holidaysImport.Year, 12, 31))
                    .Select(h => new { h.FromDate, h.UntilDate })
                    .ToArray()
                    .Select(h => ComputeHash(h.FromDate.GetHashCode(), h.UntilDate.GetHashCode()));
            var existingHashes = new HashSet<int>(validationHelper);

            // Each listed holiday keeps its month and day but is moved into the import year. new
            // DateTime throws for a day missing in that year, such as 29 February 2013. Inserted
            // holidays are not added to existingHashes, so repeated ranges within the list are
            // each inserted.
            foreach (var holiday in holidays.Holidays)
            {
                var h = new Requestor.Domain.Model.Entities.CalendarHoliday
                {
                    CalendarId = calendarId,
                    FromDate = new DateTime(holidaysImport.Year, holiday.Start.Month, holiday.Start.Day),
                    UntilDate = new DateTime(holidaysImport.Year, holiday.End.Month, holiday.End.Day),
                    Name = holiday.Name,
                };
                if (existingHashes.Contains(ComputeHash(h.FromDate.GetHashCode(), h.UntilDate.GetHashCode())))
                {
                    continue;
                }

                _calendarService.InsertHoliday(h);
            }
            // Friday and Monday together give a Friday–Monday range, Friday alone gives
            // Friday–Friday, and Monday alone gives Monday–Monday. The name falls back to
            // "Easter".
            if (holidays.Easter != null && (holidays.Easter.Friday || holidays.Easter.Monday))
            {
                var h = new Requestor.Domain.Model.Entities.CalendarHoliday
                {
                    CalendarId = calendarId,
                    FromDate = holidays.Easter.Friday
                       ? EasterComputer.GetEasterFriday(holidaysImport.Year)
                       : EasterComputer.GetEasterMonday(holidaysImport.Year),
                    UntilDate = holidays.Easter.Monday
                        ? EasterComputer.GetEasterMonday(holidaysImport.Year)
                        : EasterComputer.GetEasterFriday(holidaysImport.Year),
                    Name = !string.IsNullOrWhiteSpace(holidays.Easter.Name) ? holidays.Easter.Name : "Easter",
                };
                if (!existingHashes.Contains(ComputeHash(h.FromDate.GetHashCode(), h.UntilDate.GetHashCode())))
                {
                    _calendarService.InsertHoliday(h);
                }
            }
            _unitOfWork.SaveChanges();
            return Json(new { success = true, message = GlobalResources.Global.SuccessfullySaved });
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult SaveHoliday(int calendarId, RequestorWebMVC.Models.CalendarHoliday holiday)
        {
            // Times are dropped, so only the date parts are stored and compared.
            var h = new Requestor.Domain.Model.Entities.CalendarHoliday
            {
                CalendarId = calendarId,
                FromDate = holiday.FromDate.Date,
                UntilDate = holiday.UntilDate.Date,
                Name = holiday.Name,
            };
            // Another holiday with exactly the same range is deleted, so the saved one replaces
            // it. When HolidayId is null, the Id comparison is true for every row, so any match is
            // taken.
            var identical =
                _calendarService.SelectHolidays(calendarId)
                    .FirstOrDefault(
                        x => x.FromDate == h.FromDate && x.UntilDate == h.UntilDate && x.Id != holiday.HolidayId);
            if (identical != null)
            {
                _calendarService.DeleteHoliday(identical.Id);
            }
            if (holiday.HolidayId != null)
            {
                h.Id = holiday.HolidayId.Value;
                _calendarService.UpdateHoliday(h);
            }
            else
            {
                _calendarService.InsertHoliday(h);
            }
            _unitOfWork.SaveChanges();
            return Json(new { success = true, message = GlobalResources.Global.SuccessfullySaved });
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult DeleteHoliday(int id)
        {
            _calendarService.DeleteHoliday(id);
            _unitOfWork.SaveChanges();
            return Json(new { success = true, message = GlobalResources.Global.SuccessfullyDeleted });
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult CopyHoliday(int id)
        {
            _calendarService.CopyHoliday(id);
            _unitOfWork.SaveChanges();
            // AllowGet lets this mutating action answer GET requests with JSON.
            return Json(new { success = true, message = GlobalResources.Global.SuccessfullySaved }, JsonRequestBehavior.AllowGet);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        [HttpPost]
        public JsonResult HolidaysGridData(JqGridViewModel model, int calendarId)
        {
            var calendar = _calendarService.Get(calendarId);
            if (calendar == null ||
                calendar.TimeZone == null)
            {
                return Json(new { success = false, message = GlobalResources.Global.NotFound }, JsonRequestBehavior.AllowGet);
            }
            // Today's date in the calendar's own time zone; holidays ending before it count as
            // expired.
            var dateNow =
                TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, calendar.TimeZone).Date;
            var query = _calendarService.SelectHolidays(calendarId);
            if (model._search)
            {
                JqGridFiltersHelper.RuleModel field;
                // Expired is computed, not stored, so its rule is removed from the filter JSON and
                // applied as a date comparison. Only "eq" with "true" or "false" has any effect.
                model.filters = ExcludeRule("Expired", model.filters, out field);

                if (field != null)
                {
                    if (field.op == "eq" && field.data == "true")
                    {
                        query = query.Where(h => h.UntilDate < dateNow);
                    }
                    else if (field.op == "eq" && field.data == "false")
                    {
                        query = query.Where(h => h.UntilDate >= dateNow);
                    }
                }

                // ExcludeRule returns null when Expired was the only rule, which skips the dynamic
                // condition.
                if (model.filters != null)
                {
                    var notDeletedHolidaysQuery = new JqGridFiltersHelper(model.filters);
                    // The condition is built against GridHolidayRow's property names.
                    var whereQueryPart = notDeletedHolidaysQuery.GetWhereCondition<GridHolidayRow>();
                    query = query.Where(whereQueryPart);
                }
            }

            // Counted after filtering but before paging, so the total covers every matching row.
            var totalRecords = query.Count();
            // Sorting by Expired is skipped; other columns use System.Linq.Dynamic.Core string
            // ordering, with " descending" appended unless sord is "asc".
            if (model.sidx != "Expired")
            {
                query = model.sord == "asc"
                    ? query.OrderBy(model.sidx)
                    : query.OrderBy(model.sidx + " descending");
            }

            // page is 1-based; page 3 with 10 rows skips 20 rows.
            query = query.Skip((model.page - 1) * model.rows).Take(model.rows);

            // Ceiling division: 25 records at 10 rows gives 24 / 10 + 1 = 3 pages, and 0 records
            // gives -1 / 10 + 1 = 1, since integer division truncates toward zero.
            var totalPages = (totalRecords - 1)/model.rows + 1;

            // Materialized first so Expired is computed in memory against dateNow.
            var list = query.ToArray().Select(sl => new
                {
                    sl.Id,
                    sl.Name,
                    sl.FromDate,
                    sl.UntilDate,
                    Expired = sl.UntilDate < dateNow
                });

            return Json(new { page = model.page, records = list, total = totalRecords, pages = totalPages });
        }

        /// <summary>
        /// Describes the filterable grid fields for JqGridFiltersHelper's condition building.
        /// </summary>
        public class GridHolidayRow
        {
            public string Name { get; set; }
            public string UserProviderKey { get; set; }
            public bool Expired { get; set; }
        }

        #region dispose of rule by fieldname

        /// <summary>
        /// Removes only the first rule whose field matches and returns it in excludedRule. The
        /// original string comes back unchanged when nothing matched and null when no rules remain;
        /// otherwise the reduced filter is re-serialized.
        /// </summary>
        private static string ExcludeRule(string fieldName, string filtersString, out JqGridFiltersHelper.RuleModel excludedRule)
        {
            excludedRule = null;
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            var filtersJson = serializer.Deserialize<JqGridFiltersHelper.FilterModel>(filtersString);
            for (int i = 0; i < filtersJson.rules.Count; i++)
            {
                if (filtersJson.rules[i].field == fieldName)
                {
                    excludedRule = filtersJson.rules[i];
                    filtersJson.rules.RemoveAt(i);
                    break;
                }
            }
            if (excludedRule == null)
            {
                return filtersString;
            }

            if (!filtersJson.rules.Any())
            {
                return null;
            }
            return serializer.Serialize(filtersJson);
        }
        #endregion
    }
}
