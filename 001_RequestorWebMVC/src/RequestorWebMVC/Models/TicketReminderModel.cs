/*
 * Presents a ticket reminder in the logged user's time zone; TicketReminder and LoggedUser must
 * both be set before any derived property is read.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using System;

namespace RequestorWebMVC.Models
{
    public class TicketReminderModel
    {
        public TicketReminder TicketReminder { get; set; }
        public MembershipUserR LoggedUser { get; set; }

        public DateTime Date { get { return TimeZoneInfo.ConvertTimeFromUtc(TicketReminder.DateTimeUtc, LoggedUser.TimeZone); } }
        /// <summary>
        /// Compares in UTC only, so the user's time zone plays no part.
        /// </summary>
        public bool IsExpired { get { return this.TicketReminder.DateTimeUtc < DateTime.UtcNow; } }
        /// <summary>
        /// Compares calendar dates after converting both to the user's zone. For example, 23:30 UTC
        /// on the 5th at UTC+2 is 01:30 on the 6th, so with now at noon local time on the 5th,
        /// IsTomorrow is true and IsToday is false.
        /// </summary>
        public bool IsToday { get { return TimeZoneInfo.ConvertTimeFromUtc(TicketReminder.DateTimeUtc, LoggedUser.TimeZone).Date == TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, LoggedUser.TimeZone).Date; } }
        public bool IsTomorrow { get { return TimeZoneInfo.ConvertTimeFromUtc(TicketReminder.DateTimeUtc, LoggedUser.TimeZone).Date == TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, LoggedUser.TimeZone).Date.AddDays(1); } }
    }
}
