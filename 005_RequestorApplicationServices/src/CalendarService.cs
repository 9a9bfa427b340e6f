/*
 * Manages calendars, their weekday settings and holidays through three repositories, and answers
 * whether a UTC moment falls in working time for a calendar. The working-time test reads fully
 * loaded calendars from a static cache keyed by calendar id and shared by every instance. Update,
 * Delete, the weekday setter and the holiday methods remove that calendar's cache entry after
 * writing, so the next test reloads it. Copies are made by reading an entity without change
 * tracking, appending " (2)" to its name and inserting it again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using Requestor.Domain.Model.DataTypes;
using DM = Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Application.Interfaces;

namespace Requestor.Application.Services {
	/// <summary>
	/// Represents the service of calendar.
	/// </summary>
	public class CalendarService : ICalendarService {
		#region Members.
		private ICalendarRepository _calendarRepository;
		private ICalendarWeekDayRepository _calendarWeekDayRepository;
		private ICalendarHolidayRepository _calendarHolidayRepository;
		#endregion
		
		#region Constructor.
		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarService"/> object.
		/// </summary>
		/// <param name="calendarRepository">The Calendar Repository.</param>
		public CalendarService(ICalendarRepository calendarRepository, ICalendarWeekDayRepository calendarWeekDayRepository, ICalendarHolidayRepository calendarHolidayRepository) {
			_calendarRepository = calendarRepository;
			_calendarWeekDayRepository = calendarWeekDayRepository;
			_calendarHolidayRepository = calendarHolidayRepository;
		}
		#endregion

		#region Methods.
		/// <summary>
		/// Get all Calendar from the database
		/// </summary>
		/// <returns>List of Calendar.</returns>
		public List<Domain.Model.Entities.Calendar> GetAll() {
			// Calendars are returned sorted by Name.
			return _calendarRepository.Query().OrderBy(c => c.Name).ToList();
		}
		public void Reload(Domain.Model.Entities.Calendar calendar) {
			_calendarRepository.Reload(calendar);
		}
		public void Insert(Domain.Model.Entities.Calendar calendar) {			
			_calendarRepository.Insert(calendar);
		}
		public void Update(Domain.Model.Entities.Calendar calendar) {
			_calendarRepository.Update(calendar);
			// The cache entry is dropped after saving, so a later working-time test does not read
			// the old copy.
			ClearCalendarCache(calendar.Id);
		}
		public Domain.Model.Entities.Calendar Get(int id) {
			return _calendarRepository.Get(id);
		}
		public void Delete(int id) {
			_calendarRepository.Delete(id);
			ClearCalendarCache(id);
		}
		public void Copy(int id) {
			// Loaded without change tracking, together with its weekdays, their working intervals
			// and its holidays, so Insert receives a detached graph rather than the stored entity.
			Domain.Model.Entities.Calendar calendar = _calendarRepository.Query().AsNoTracking().Include(c => c.CalendarWeekDays.Select(cwd => cwd.CalendarWorkingIntervals)).Include(c => c.CalendarHolidays).SingleOrDefault(c => c.Id == id);
			// For example, "Office" becomes "Office (2)".
			calendar.Name += " (2)";
			_calendarRepository.Insert(calendar); //Knows what to do.
		}
		/// <summary>
		/// Updates a Calendar Week Day.
		/// </summary>
		/// <param name="calendarId">The Calendar Id.</param>
		/// <param name="dayOfWeek">The Calendar Week Day.</param>
		public void SetCalendarWeekDay(int calendarId, int dayOfWeek, bool workingDay, bool allDay, IEnumerable<Interval<TimeOfDay>> intervals) {
			// SingleOrDefault gives null when the calendar has no row for this day, and throws if
			// it has more than one.
			CalendarWeekDay calendarWeekDay = _calendarWeekDayRepository.Query().Where(x => x.CalendarId == calendarId && x.DayOfWeek == dayOfWeek).SingleOrDefault();
			// Intervals are numbered in the order given, so three intervals get Index 0, 1 and 2.
			int intervalIndex = 0;
			if (calendarWeekDay == null) {
				calendarWeekDay = new CalendarWeekDay() {
					Calendar = _calendarRepository.Get(calendarId),
					DayOfWeek = dayOfWeek,
					WorkingDay = workingDay,
					AllDay = workingDay ? allDay : false, //If false, set always false.
					CalendarWorkingIntervals = workingDay && !allDay ? intervals?.Select(i => new CalendarWorkingInterval() { Interval = i, CalendarId = calendarId, DayOfWeek = dayOfWeek, Index = intervalIndex++ }).ToList() : null
				};
				_calendarWeekDayRepository.Insert(calendarWeekDay);
			} else {
				calendarWeekDay.WorkingDay = workingDay;
				// On a non-working day, the stored AllDay value and intervals are left as they
				// were.
				if (workingDay) calendarWeekDay.AllDay = allDay;
				if (workingDay && !allDay) {
					calendarWeekDay.CalendarWorkingIntervals.Clear(); //Instead of deleting all before, then they are maintained in UI if error in insert.
					foreach (Interval<TimeOfDay> interval in intervals) {
						calendarWeekDay.CalendarWorkingIntervals.Add(new CalendarWorkingInterval() { Interval = interval, CalendarId = calendarId, DayOfWeek = dayOfWeek, Index = intervalIndex++ });
					}
				}
				_calendarWeekDayRepository.Update(calendarWeekDay);
			}
			// Cleared in both branches, because the cached calendar holds its weekdays.
			ClearCalendarCache(calendarId);
		}
		#endregion

		#region Tests if is working time.
		/// <summary>
		/// Lazily filled by LoadCalendarCache, with every read and write done under
		/// lockCalendarCache.
		/// </summary>
		static Dictionary<int, Domain.Model.Entities.Calendar> calendars_cache = new Dictionary<int, Domain.Model.Entities.Calendar>();
		static readonly object lockCalendarCache = new object();
		private Domain.Model.Entities.Calendar LoadCalendarCache(int calendarId) {
			lock (lockCalendarCache) {
				if (!calendars_cache.TryGetValue(calendarId, out Domain.Model.Entities.Calendar calendar)) { //Cache has priority.
          // Loading and adding happen under the same lock, so two callers cannot both miss and
          // then both call Add, which would throw on the duplicate key.
          calendar = _calendarRepository.LoadCompleteCalendar(calendarId);
					calendars_cache.Add(calendarId, calendar);
				}
				return calendar;
			}
		}
		private void ClearCalendarCache(int calendarId) {
			lock (lockCalendarCache) {
				calendars_cache.Remove(calendarId);
			}
		}

		public bool IsWorkingTime(DateTime pointerUTC, Domain.Model.Entities.Calendar calendar) {
			// The time zone comes from the calendar passed in, but the weekdays and holidays come
			// from the cached copy.
			DateTime pointer = TimeZoneInfo.ConvertTimeFromUtc(pointerUTC, calendar.TimeZone);
			// DayOfWeek counts from Sunday as 0 to Saturday as 6, which must match the DayOfWeek
			// stored on week-day rows.
			int dayOfWeek = (int)pointer.DayOfWeek;

			Domain.Model.Entities.Calendar calendarTmp = LoadCalendarCache(calendar.Id);
			// A day with no week-day row gives null and counts as non-working below.
			CalendarWeekDay calendarWeekDay = calendarTmp.CalendarWeekDays.FirstOrDefault(x => x.DayOfWeek == dayOfWeek);

			// Holidays are checked before AllDay, so a holiday is not working time on an all-day
			// working weekday either.
			if (calendarWeekDay == null || !calendarWeekDay.WorkingDay) return false;

			// Both ends are inclusive: a holiday from 24 to 26 December covers all three local
			// dates.
			if (calendarTmp.CalendarHolidays.Any(h => h.FromDate <= pointer.Date && pointer.Date <= h.UntilDate)) {
				return false;
			}
			if (calendarWeekDay.WorkingDay && calendarWeekDay.AllDay) return true;

			if (calendarWeekDay.WorkingDay && !calendarWeekDay.AllDay) {
				// Seconds are dropped, so 09:30:45 is tested as 09:30.
				TimeOfDay pointerTime = new TimeOfDay(pointer.Hour, pointer.Minute);
				// The comparison with true turns a null interval collection into false.
				return calendarWeekDay.CalendarWorkingIntervals?.Any(interval => interval.Interval.IsInRange(pointerTime)) == true;
			}

			throw new Exception("IsWorkingTime() unknown case");
		}
		public bool IsWorkingTime(DateTime pointerUTC, int calendarId) {
			// The repository calendar supplies the Id and TimeZone the other overload needs.
			Domain.Model.Entities.Calendar calendar = _calendarRepository.Get(calendarId);
			//Load from cache execute method.
			return IsWorkingTime(pointerUTC, calendar);
		}
		#endregion

		#region Holiday.
		/// <summary>
		/// CalendarHoliday.
		/// </summary>
		public void InsertHoliday(CalendarHoliday holiday) {
			_calendarHolidayRepository.Insert(holiday);
			ClearCalendarCache(holiday.CalendarId);
		}

		/// <summary>
		/// CalendarHoliday.
		/// </summary>
		public void UpdateHoliday(CalendarHoliday holiday) {
			_calendarHolidayRepository.Update(holiday);
			ClearCalendarCache(holiday.CalendarId);
		}

		/// <summary>
		/// CalendarHoliday.
		/// </summary>
		public void DeleteHoliday(int holidayId) {
			// The holiday is read before deleting it, because its CalendarId is needed afterwards
			// to clear the cache.
			CalendarHoliday calendarHoliday = _calendarHolidayRepository.Get(holidayId);
			_calendarHolidayRepository.Delete(holidayId);
			ClearCalendarCache(calendarHoliday.CalendarId);
		}
		public void CopyHoliday(int holidayId) {
			// Read without tracking, so the renamed entity is handed to Insert as a detached
			// object.
			CalendarHoliday calendarHoliday = (from c in _calendarHolidayRepository.Query().AsNoTracking() where c.Id == holidayId select c).SingleOrDefault();
			calendarHoliday.Name += " (2)";
			_calendarHolidayRepository.Insert(calendarHoliday);
			ClearCalendarCache(calendarHoliday.CalendarId);
		}
		public IQueryable<CalendarHoliday> SelectHolidays(int calendarId) {
			// The query is returned unexecuted, so callers can add filters before it runs.
			return (from h in _calendarHolidayRepository.Query() where h.CalendarId == calendarId select h);
		}
		#endregion
	}
}
