/*
 * Declares upkeep of working-time calendars: CRUD and copying, working hours per weekday,
 * holidays, and a test of whether a UTC instant falls in working time.
 */
using System;
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface ICalendarService
    {
        List<Calendar> GetAll();

        void Reload(Calendar calendar);

        void Insert(Calendar calendar);

        void Update(Calendar calendar);

        Calendar Get(int id);

        void Delete(int id);

        void Copy(int id);

        /// <summary>
        /// Each weekday gets a working flag, an all-day flag and a set of TimeOfDay intervals.
        /// dayOfWeek is passed as a plain int.
        /// </summary>
        void SetCalendarWeekDay(int calendarId, int dayOfWeek, bool workingDay, bool allDay, IEnumerable<Interval<TimeOfDay>> intervals);

        /// <summary>
        /// Two overloads: one finds the calendar by id, the other takes a Calendar that is already
        /// loaded.
        /// </summary>
        bool IsWorkingTime(DateTime pointerUTC, int calendarId);

        bool IsWorkingTime(DateTime pointerUTC, Calendar calendar);

        void InsertHoliday(CalendarHoliday holiday);

        void UpdateHoliday(CalendarHoliday holiday);

        void DeleteHoliday(int holidayId);

        void CopyHoliday(int holidayId);

        IQueryable<CalendarHoliday> SelectHolidays(int calendarId);
    }
}
