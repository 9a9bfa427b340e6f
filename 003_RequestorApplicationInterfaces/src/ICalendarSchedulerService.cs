/*
 * Declares the calendar scheduler contract: named calendars, categories, unavailability entries
 * and classic events, each with reminders. Most read methods take the caller's userProviderKey and
 * a list of calendar ids to scope the results. Reading, editing and deleting a calendar also take
 * isAdministrator. Parameters named with UTC expect UTC values. Per-user calendar selection and
 * iCal export settings sit alongside these operations.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ICalendarSchedulerService
    {
        IQueryable<CalendarSchedulerEventUnavailability> GetUnavailabilitiesForRange(DateTime from, DateTime to, List<int> calendarIds, string userProviderKey);

        CalendarSchedulerEvent GetEvent(int id);

        /// <summary>
        /// Takes the affected user and the creator as separate key and name pairs, so the entry can
        /// describe someone other than the person entering it. It returns an int, unlike the void
        /// inserts elsewhere in this contract.
        /// </summary>
        int InsertUnavailability(string userProviderKey, string userFullName, string creatorProviderKey, string creatorFullName, bool allDay, int? userUnavailabilityTypeId, string description, DateTime from, DateTime to,
            CalendarSchedulerEventTypeEnum type, int calendarId, bool sendReminderForEveryone, List<CalendarSchedulerEventReminder> reminders);

        IQueryable<CalendarScheduler> GetCalendarSchedulers(string userProviderKey);

        /// <summary>
        /// Three overloads return categories: all of them, those in a UTC range, or those in a
        /// given month and year. The last two are also scoped by calendar ids and user.
        /// </summary>
        IQueryable<CalendarCategory> GetCalendarCategories();

        IQueryable<CalendarCategory> GetCalendarCategories(DateTime fromUTC, DateTime toUTC, List<int> calendarIds, string userProviderKey);

        IQueryable<CalendarCategory> GetCalendarCategories(int month, int year, List<int> calendarIds, string userProviderKey);

        void InsertCalendarCategory(CalendarCategory insert);

        void UpdateCalendarCategory(CalendarCategory update);

        CalendarCategory Get(int id);

        void AddCalendarScheduler(string name);

        bool ExistCalendarScheduler(string name);

        void DeleteCalendarCategory(int id);

        void ChangeDate(int id, DateTime start, DateTime end);

        void DeleteUnavailability(int id);

        /// <summary>
        /// Existing reminders and newly added ones arrive in separate lists, reminders and
        /// remindersNews, so the two groups are kept apart.
        /// </summary>
        void UpdateUnavailability(int id, bool allDay, DateTime startDateWithTimeUTC, DateTime endDateWithTimeUTC, string description, string userProviderKey, string fullName, int? typeId, int calendarId, string creatorProviderKey,
            bool sendReminderForEveryone, List<CalendarSchedulerEventReminder> reminders, List<CalendarSchedulerEventReminder> remindersNews);

        void SetRepresentation(int id, int type, string representationUserProviderKey);

        IList<CalendarSchedulerEventUnavailability> GetUserUnavailabilityInMonth(string selectedOperator, int month, int year, List<int> calendarIds, string userProviderKey);

        CalendarSchedulerEventUnavailability GetUserUnavailability(string userProviderKey, DateTime dateUtc);

        void NewCalendarScheduler(CalendarScheduler calendarScheduler);

        void EditCalendarScheduler(int id, CalendarScheduler calendarScheduler, bool isAdministrator);

        void DeleteCalendarScheduler(int id, string userProviderKey, bool isAdministrator);

        /// <summary>
        /// Besides the id, it takes userProviderKey and isAdministrator, so the result can depend
        /// on who asks.
        /// </summary>
        CalendarScheduler GetCalendarScheduler(int id, string userProviderKey, bool isAdministrator);

        /// <summary>
        /// ticketIds links the new event to tickets at the moment it is created.
        /// </summary>
        int InsertEventClassic(DateTime fromUTC, DateTime toUTC, string name, string location, bool allDay, string description, string creatorFullName, string creatorProviderKey,
            int calendarId, bool sendReminderForEveryone, int? typeId, List<CalendarSchedulerEventReminder> reminders, List<int> ticketIds);

        /// <summary>
        /// Takes the same ticketIds list as the insert, plus the same split between reminders and
        /// remindersNews that UpdateUnavailability uses.
        /// </summary>
        void UpdateEventClassic(int id, DateTime fromUTC, DateTime toUTC, string name, string location, bool allDay, string description, int calendarId, string creatorProviderKey,
            bool sendReminderForEveryone, int? typeId, List<CalendarSchedulerEventReminder> reminders, List<CalendarSchedulerEventReminder> remindersNews, List<int> ticketIds);

        IQueryable<CalendarSchedulerEventClassic> GetEventsForRange(DateTime from, DateTime to, List<int> calendarIds, string userProviderKey);

        void DeleteEventClassic(int id);

        void SetCalendarSchedulerSelection(int calendarId, string userProviderKey, bool selected);

        Dictionary<int, bool> SelectedCalendarsForUser(string userProviderKey);

        void CreateCalendarSchedulerOnlyFirstTime(string userProviderKey);

        IQueryable<CalendarScheduler> GetCalendarSchedulersForAdministrator();

        List<CalendarSchedulerEvent> GetAllEvents(string id);

        IList<CalendarSchedulerEventReminder> GetEventsForReminder();

        void SetCalendarSchedulerIcal(int id, string userProviderKey, bool isAdministrator, bool value);

        string SaveUniqueIdAndSetExportOnTrue(int id, string userProviderKey, bool isAdministrator);

        /// <summary>
        /// takePass defaults to false, so plain calls can omit it. ExistEventForUserAndTicketInPass
        /// asks the matching yes-or-no question for a ticket and a user.
        /// </summary>
        IQueryable<CalendarSchedulerEventClassic> GetEventsForTicketAndUser(int id, string userProviderKey, bool takePass = false);

        bool ExistEventForUserAndTicketInPass(int ticketId, string userProviderKey);
    }
}
