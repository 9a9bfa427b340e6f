using System;
using System.Collections.Generic;
using Moq;
using Requestor.Application.Services;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Xunit;

namespace Requestor.Tests
{
    public class ServicesTests
    {
        private static CalendarWeekDay OfficeDay(DayOfWeek day)
        {
            return new CalendarWeekDay
            {
                DayOfWeek = (int)day,
                WorkingDay = true,
                CalendarWorkingIntervals = new List<CalendarWorkingInterval>
                {
                    new CalendarWorkingInterval { Interval = Interval<TimeOfDay>.Create(new TimeOfDay(8, 0), new TimeOfDay(11, 30)) },
                    new CalendarWorkingInterval { Interval = Interval<TimeOfDay>.Create(new TimeOfDay(12, 30), new TimeOfDay(17, 0)) },
                },
            };
        }

        [Fact]
        public void IsWorkingTime_FollowsWeekDaysIntervalsAndHolidaysInCalendarZone()
        {
            const int calendarId = 9101;
            var calendar = new Calendar
            {
                Id = calendarId,
                TimeZoneValue = "Europe/Prague",
                CalendarWeekDays = new List<CalendarWeekDay>
                {
                    OfficeDay(DayOfWeek.Monday),
                    OfficeDay(DayOfWeek.Tuesday),
                    new CalendarWeekDay { DayOfWeek = (int)DayOfWeek.Saturday, WorkingDay = true, AllDay = true },
                    new CalendarWeekDay { DayOfWeek = (int)DayOfWeek.Sunday, WorkingDay = false },
                },
                CalendarHolidays = new List<CalendarHoliday> { new CalendarHoliday { FromDate = new DateTime(2024, 12, 23), UntilDate = new DateTime(2024, 12, 24) } },
            };
            var repository = new Mock<ICalendarRepository>();
            repository.Setup(r => r.LoadCompleteCalendar(calendarId)).Returns(calendar);
            var service = new CalendarService(repository.Object, null, null);

            // Prague is UTC+1 in winter; 6 January 2025 is a Monday.
            Assert.True(service.IsWorkingTime(new DateTime(2025, 1, 6, 7, 0, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 6, 6, 59, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 6, 10, 45, 0, DateTimeKind.Utc), calendar));
            Assert.True(service.IsWorkingTime(new DateTime(2025, 1, 6, 15, 59, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 6, 16, 0, 0, DateTimeKind.Utc), calendar));
            // Sunday 23:30 UTC is Monday 00:30 in Prague; Saturday works all day, Sunday not at all.
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 5, 23, 30, 0, DateTimeKind.Utc), calendar));
            Assert.True(service.IsWorkingTime(new DateTime(2025, 1, 4, 2, 0, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2025, 1, 5, 12, 0, 0, DateTimeKind.Utc), calendar));
            // The holiday covers Monday 23 and Tuesday 24 December, both days included.
            Assert.False(service.IsWorkingTime(new DateTime(2024, 12, 23, 9, 0, 0, DateTimeKind.Utc), calendar));
            Assert.False(service.IsWorkingTime(new DateTime(2024, 12, 24, 15, 0, 0, DateTimeKind.Utc), calendar));
            Assert.True(service.IsWorkingTime(new DateTime(2024, 12, 30, 9, 0, 0, DateTimeKind.Utc), calendar));
        }
    }
}
