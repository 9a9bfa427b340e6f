/*
 * Manages calendars, their categories, unavailability entries and classic events, along with the
 * reminders, ticket links, per-user calendar selections and online export that belong to them.
 * Reads that take a user key first narrow the data to calendars visible to that user through
 * GetCalendarSchedulers. That method asks MembershipR whether the user is an operator and lets the
 * calendar repository apply visibility. Event reads then filter by those calendar ids and by an
 * overlapping date range, returning deferred queries. Writes go through the repositories and end
 * with SaveChanges on the shared unit of work, sometimes twice in one method when an id or a
 * cleared collection must be stored first. The private CanAdd/CanEdit checks guard event creation
 * and editing, using each calendar's flags and its owner key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class CalendarSchedulerService : ICalendarSchedulerService
    {
        /// <summary>
        /// Shared commit point for every repository below; each write method finishes by calling
        /// SaveChanges on it after its repository calls.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICalendarSchedulerEventUnavailabilityRepository _calendarSchedulerEventUnavailabilityRepository;
        private readonly ICalendarSchedulerRepository _calendarSchedulerRepository;
        private readonly ICalendarCategoryRepository _calendarCategoryRepository;
        private readonly ICalendarSchedulerEventRepository _calendarSchedulerEventRepository;
        private readonly ICalendarSchedulerEventClassicRepository _calendarSchedulerEventClassicRepository;
        private readonly ICalendarSchedulerSelectionRepository _calendarSchedulerSelectionRepository;
        private readonly ICalendarSchedulerEventReminderRepository _calendarSchedulerReminderRepository;
        private readonly ICalendarSchedulerCreatedForUserRepository _calendarSchedulerCreatedForUserRepository;
        private readonly ITicketRepository _ticketRepository;

        public CalendarSchedulerService(IUnitOfWork unitOfWork,
            ICalendarSchedulerEventUnavailabilityRepository calendarSchedulerEventUnavailabilityRepository,
            ICalendarSchedulerRepository calendarSchedulerRepository,
            ICalendarCategoryRepository calendarCategoryRepository,
            ICalendarSchedulerEventRepository calendarSchedulerEventRepository,
            ICalendarSchedulerEventClassicRepository calendarSchedulerEventClassicRepository,
            ICalendarSchedulerSelectionRepository calendarSchedulerSectionRepository,
            ICalendarSchedulerEventReminderRepository calendarSchedulerReminderRepository,
            ICalendarSchedulerCreatedForUserRepository calendarSchedulerCreatedForUserRepository,
            ITicketRepository ticketRepository)
        {
            _unitOfWork = unitOfWork;

            _calendarSchedulerEventRepository = calendarSchedulerEventRepository;
            _calendarCategoryRepository = calendarCategoryRepository;
            _calendarSchedulerRepository = calendarSchedulerRepository;
            _calendarSchedulerEventUnavailabilityRepository = calendarSchedulerEventUnavailabilityRepository;
            _calendarSchedulerEventClassicRepository = calendarSchedulerEventClassicRepository;
            _calendarSchedulerSelectionRepository = calendarSchedulerSectionRepository;
            _calendarSchedulerReminderRepository = calendarSchedulerReminderRepository;
            _calendarSchedulerCreatedForUserRepository = calendarSchedulerCreatedForUserRepository;
            _ticketRepository = ticketRepository;
        }

        /// <summary>
        /// Returns a deferred query of unavailabilities in the requested calendars that the user
        /// can see and that overlap the range. Both bounds are inclusive, so one ending exactly at
        /// from is included. Requested ids the user cannot see are dropped without error.
        /// </summary>
        public IQueryable<CalendarSchedulerEventUnavailability> GetUnavailabilitiesForRange(DateTime from, DateTime to, List<int> calendarIds, string userProviderKey)
        {
            // Kept as a query rather than a list, so calendar visibility is composed into the
            // event filter and evaluated only when the result is enumerated.
            var calendars = GetCalendarSchedulers(userProviderKey).Where(wh => calendarIds.Any(an => an == wh.Id)).Select(sl => sl.Id);
            IQueryable<CalendarSchedulerEventUnavailability> query = _calendarSchedulerEventUnavailabilityRepository.Query();
            query = query.Where(ev => calendars.Contains(ev.CalendarSchedulerId) && ev.DateFromUTC <= to && ev.DateToUTC >= from);
            return query;
        }

        /// <summary>
        /// Returns the new id, or -1 when the creator may not add events to the calendar. That
        /// happens when the calendar is not visible to them, or when it neither lets others add nor
        /// is owned by them.
        /// </summary>
        public int InsertUnavailability(string userProviderKey, string userFullName, string creatorProviderKey, string creatorFullName, bool allDay, int? userUnavailabilityTypeId,
            string description, DateTime fromUTC, DateTime toUTC, CalendarSchedulerEventTypeEnum type, int calendarId, bool sendReminderForEveryone, List<CalendarSchedulerEventReminder> reminders)
        {
            if (CanAddEventToCalendarScheduler(calendarId, creatorProviderKey))
            {
                // Records two people: the creator who makes the entry and the user who is
                // unavailable. userUnavailabilityTypeId is stored as the category id, and UniqueId
                // is a fresh GUID with a fixed suffix.
                var unavailability = new CalendarSchedulerEventUnavailability()
                {
                    AllDay = allDay,
                    CreatorFullName = creatorFullName,
                    CreatorProviderKey = creatorProviderKey,
                    UserFullName = userFullName,
                    UserProviderKey = userProviderKey,
                    CalendarCategoryId = userUnavailabilityTypeId,
                    Description = description,
                    Type = type,
                    DateFromUTC = fromUTC,
                    DateToUTC = toUTC,
                    DateAddUTC = DateTime.UtcNow,
                    CalendarSchedulerId = calendarId,
                    SendReminderForEveryone = sendReminderForEveryone,
                    Reminders = reminders,
                    UniqueId = Guid.NewGuid().ToString() + "@helpdesk.example"
                };

                _calendarSchedulerEventUnavailabilityRepository.Insert(unavailability);
                _unitOfWork.SaveChanges();

                // Read only after SaveChanges, which stores the row and yields its id.
                return unavailability.Id;
            }

            return -1;
        }

        /// <summary>
        /// Resolves the membership user to learn whether they are an operator, then passes the key
        /// from the membership record, not the raw argument, together with that flag to the
        /// repository's visibility query.
        /// </summary>
        public IQueryable<CalendarScheduler> GetCalendarSchedulers(string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
            return _calendarSchedulerRepository.GetCalendarSchedulers(user.UserProviderKey, user.IsOperator);
        }

        public void AddCalendarScheduler(string name)
        {
            // The calendar gets no owner key, is shared with all operators and lets others both
            // add and edit every event. Its colour is a fixed value.
            _calendarSchedulerRepository.Insert(new CalendarScheduler() { Name = name, Share = true, ShareType = CalendarSchedulerShareTypeEnum.AllOperators, OthersCanAddNewEvent = true, OthersCanEditAllEvents = true, Color = "#ffc" });
            _unitOfWork.SaveChanges();
        }

        public bool ExistCalendarScheduler(string name)
        {
            // True when at least one calendar has exactly this name, as compared by the query
            // provider.
            return _calendarSchedulerRepository.Query().FirstOrDefault(fr => fr.Name == name) != null;
        }

        public IQueryable<CalendarCategory> GetCalendarCategories()
        {
            return _calendarCategoryRepository.Query();
        }

        /// <summary>
        /// Returns one category per category id used by events of any subtype that overlap the
        /// range in the visible requested calendars. Grouping by id and taking the first category
        /// of each group removes duplicates. Events without a category form a group whose entry is
        /// null.
        /// </summary>
        public IQueryable<CalendarCategory> GetCalendarCategories(DateTime fromUTC, DateTime toUTC, List<int> calendarIds, string userProviderKey)
        {
            var calendars = GetCalendarSchedulers(userProviderKey).Where(wh => calendarIds.Any(an => an == wh.Id)).Select(sl => sl.Id);
            var query = _calendarSchedulerEventRepository.Query();
            query = query.Where(ev => calendars.Contains(ev.CalendarSchedulerId) && ev.DateFromUTC <= toUTC && ev.DateToUTC >= fromUTC);
            return query.GroupBy(gr => gr.CalendarCategoryId, sl => sl.CalendarCategory).Select(sl => sl.FirstOrDefault());
        }

        public void InsertCalendarCategory(CalendarCategory insert)
        {
            _calendarCategoryRepository.Insert(insert);
            _unitOfWork.SaveChanges();
        }

        public void UpdateCalendarCategory(CalendarCategory update)
        {
            _calendarCategoryRepository.Update(update);
            _unitOfWork.SaveChanges();
        }

        public CalendarCategory Get(int id)
        {
            return _calendarCategoryRepository.Get(id);
        }

        /// <summary>
        /// Deletes every event of any subtype that uses the category, then the category itself, and
        /// commits everything at once. Querying the base event repository is what reaches all
        /// subtypes.
        /// </summary>
        public void DeleteCalendarCategory(int id)
        {
            foreach (var ev in _calendarSchedulerEventRepository.Query().Where(wh => wh.CalendarCategoryId == id))
            {
                _calendarSchedulerEventRepository.Delete(ev);
            }
            _calendarCategoryRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Works through the base event repository, so it moves classic events and unavailabilities
        /// alike. Only the two bounds change.
        /// </summary>
        public void ChangeDate(int id, DateTime startUTC, DateTime endUTC)
        {
            var ev = _calendarSchedulerEventRepository.Get(id);
            ev.DateFromUTC = startUTC;
            ev.DateToUTC = endUTC;
            _calendarSchedulerEventRepository.Update(ev);
            _unitOfWork.SaveChanges();
        }

        public void DeleteUnavailability(int id)
        {
            var unavailability = _calendarSchedulerEventUnavailabilityRepository.Get(id);
            // An unknown id is ignored instead of raising.
            if (unavailability != null)
            {
                _calendarSchedulerEventUnavailabilityRepository.Delete(unavailability);
                _unitOfWork.SaveChanges();
            }
        }

        public CalendarSchedulerEvent GetEvent(int id)
        {
            return _calendarSchedulerEventRepository.Get(id);
        }

        /// <summary>
        /// Saves only when the creator may edit events both in the target calendar and in the
        /// calendar the entry is in now, so it can't be moved out of or into a calendar they can't
        /// edit. reminders holds the kept existing reminders with their new settings; remindersNews
        /// holds those to add. Null lists count as empty, and the title is overwritten with the
        /// user's full name.
        /// </summary>
        public void UpdateUnavailability(int id, bool allDay, DateTime startDateWithTimeUTC, DateTime endDateWithTimeUTC, string description, string userProviderKey, string fullName, int? typeId, int calendarId, string creatorProviderKey, bool sendReminderForEveryone, List<CalendarSchedulerEventReminder> reminders, List<CalendarSchedulerEventReminder> remindersNews)
        {
            if (CanEditEventToCalendarScheduler(calendarId, creatorProviderKey))
            {
                // GetEvent returns the base type; the cast yields null when the id belongs to a
                // classic event, and then nothing is updated.
                var unavailability = GetEvent(id) as CalendarSchedulerEventUnavailability;
                if (unavailability != null && CanEditEventToCalendarScheduler(unavailability.CalendarSchedulerId, creatorProviderKey))
                {
                    unavailability.AllDay = allDay;
                    unavailability.DateFromUTC = startDateWithTimeUTC;
                    unavailability.DateToUTC = endDateWithTimeUTC;
                    unavailability.Description = description;
                    unavailability.Title = fullName;
                    unavailability.UserFullName = fullName;
                    unavailability.UserProviderKey = userProviderKey;
                    unavailability.CalendarCategoryId = typeId;
                    unavailability.CalendarSchedulerId = calendarId;
                    unavailability.SendReminderForEveryone = sendReminderForEveryone;
                    if (reminders == null) reminders = new List<CalendarSchedulerEventReminder>();
                    if (remindersNews == null) remindersNews = new List<CalendarSchedulerEventReminder>();
                    //Elimino quelli che sono stati rimossi
                    foreach (var r in unavailability.Reminders.Select(sl => sl.Id).Except(reminders.Select(sl => sl.Id)).ToList())
                    {
                        // Deletes by id each stored reminder whose id is missing from reminders.
                        // Example: stored ids 1, 2, 3 and passed ids 2, 3 delete reminder 1.
                        _calendarSchedulerReminderRepository.Delete(r);
                    }

                    //Aggiorno quelli eistenti
                    foreach (var rmO in unavailability.Reminders.Where(wh => reminders.Select(sl => sl.Id).Intersect(unavailability.Reminders.Select(sl => sl.Id)).Contains(wh.Id)))
                    {
                        // The where clause above keeps only stored reminders whose id is also
                        // among the passed ones, so a match is found here.
                        var r = reminders.FirstOrDefault(fr => fr.Id == rmO.Id);
                        // When the lead time shrinks, for example from 30 to 10 minutes, WasSent
                        // keeps its value, and a reminder already sent is not sent again.
                        if (rmO.Minutes < r.Minutes)
                        {
                            rmO.WasSent = false;//Se avevo messo un minuto e ora ne metto 30 non devo mandare più una mail quando sono sotto i 30 minuti
                        }
                        rmO.Minutes = r.Minutes;
                        rmO.Type = r.Type;
                        _calendarSchedulerReminderRepository.Update(rmO);
                    }

                    //Insert dei nuovi
                    foreach (var cs1 in remindersNews)
                    {
                        // New reminders are attached through the entry's collection rather than
                        // the reminder repository, and are stored by the commit below.
                        unavailability.Reminders.Add(cs1);
                    }

                    // One commit covers the field changes, the deleted, updated and added
                    // reminders.
                    _unitOfWork.SaveChanges();
                }
            }
        }

        public void SetRepresentation(int id, int type, string representationUserProviderKey)
        {
            var unavailability = GetEvent(id) as CalendarSchedulerEventUnavailability;
            // A type of -1 clears both the representation and its user key. Any other value is
            // cast to the enum without a range check and stored with the given key.
            if (type == -1)
            {
                unavailability.RepresentationType = null;
                unavailability.RepresentationUserProviderKey = null;
            }
            else
            {
                unavailability.RepresentationType = (CalendarSchedulerRepresentationType)type;
                unavailability.RepresentationUserProviderKey = representationUserProviderKey;
            }

            _calendarSchedulerEventUnavailabilityRepository.Update(unavailability);
            _unitOfWork.SaveChanges();
        }


        public IList<CalendarSchedulerEventUnavailability> GetUserUnavailabilityInMonth(string selectedOperator, int month, int year, List<int> calendarIds, string userProviderKey)
        {
            var calendars = GetCalendarSchedulers(userProviderKey).Where(wh => calendarIds.Any(an => an == wh.Id)).Select(sl => sl.Id);
            // The window is half-open, from the first of the month to the first of the next.
            // AddMonths rolls the year, so month 12 ends on the first of January of the following
            // year. A month outside 1 to 12 throws from the DateTime constructor.
            var monthStart = new DateTime(year, month, 1);
            var monthEnd = monthStart.AddMonths(1);
            // Overlap test: starts before the next month begins and ends on or after the first of
            // this month. Only entries for the selected user are kept.
            var query = _calendarSchedulerEventUnavailabilityRepository.Query()
                .Where(wh => calendars.Contains(wh.CalendarSchedulerId) && wh.UserProviderKey == selectedOperator && wh.DateFromUTC < monthEnd && wh.DateToUTC >= monthStart);
            return query.ToList();
        }

        /// <summary>
        /// Finds the unavailability of the user that covers dateUtc, with start inclusive and end
        /// exclusive. When several cover it, the one that ends last wins because of the descending
        /// sort. This lookup spans all calendars, with no visibility filter.
        /// </summary>
        public CalendarSchedulerEventUnavailability GetUserUnavailability(string userProviderKey, DateTime dateUtc)
        {
            var query = _calendarSchedulerEventUnavailabilityRepository.Query()
                .OrderByDescending(x => x.DateToUTC).Where(us => us.UserProviderKey == userProviderKey && us.DateFromUTC <= dateUtc && dateUtc < us.DateToUTC).FirstOrDefault();

            return query;
        }

        public void NewCalendarScheduler(CalendarScheduler calendarScheduler)
        {
            // Letting others edit all events implies letting them add, so that flag is forced on
            // before the insert.
            if (calendarScheduler.OthersCanEditAllEvents)
            {
                calendarScheduler.OthersCanAddNewEvent = true;
            }
            _calendarSchedulerRepository.Insert(calendarScheduler);
            // This first commit stores the calendar so its Id is available for the owner's
            // selection row, which starts out selected.
            _unitOfWork.SaveChanges();

            _calendarSchedulerSelectionRepository.Insert(new CalendarSchedulerSelection() { CalendarId = calendarScheduler.Id, UserProviderKey = calendarScheduler.UserProviderKey, Selected = true });
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Edits only if the stored owner key equals the key carried on the incoming calendar, or
        /// the caller is an administrator; otherwise it returns without saving.
        /// </summary>
        public void EditCalendarScheduler(int id, CalendarScheduler calendarScheduler, bool isAdministrator)
        {
            CalendarScheduler f = _calendarSchedulerRepository.Get(id);
            if (f.UserProviderKey == calendarScheduler.UserProviderKey || isAdministrator)
            {
                if (calendarScheduler.OthersCanEditAllEvents)
                {
                    calendarScheduler.OthersCanAddNewEvent = true;
                }
                //inserisco e elimino quelli che vengono selezionati
                f.CalendarSchedulerUsers.Clear();
                f.CalendarSchedulerUsers = calendarScheduler.CalendarSchedulerUsers;
                f.Name = calendarScheduler.Name;
                f.OperatorGroups.Clear();
                f.OperatorGroups = calendarScheduler.OperatorGroups;
                f.OthersCanAddNewEvent = calendarScheduler.OthersCanAddNewEvent;
                f.OthersCanEditAllEvents = calendarScheduler.OthersCanEditAllEvents;
                f.Share = calendarScheduler.Share;
                f.ShareType = calendarScheduler.ShareType;
                f.Color = calendarScheduler.Color;
                f.Description = calendarScheduler.Description;
                f.EnableOnlineExport = calendarScheduler.EnableOnlineExport;
                f.UniqueId = calendarScheduler.UniqueId;
                _unitOfWork.SaveChanges();
            }
        }

        public void DeleteCalendarScheduler(int id, string userProviderKey, bool isAdministrator)
        {
            CalendarScheduler f = _calendarSchedulerRepository.Get(id);
            // A missing calendar or a caller who is neither owner nor administrator leaves
            // everything unchanged.
            if (f != null && (f.UserProviderKey == userProviderKey || isAdministrator))
            {
                // ToList takes a snapshot, so deleting events does not change the collection being
                // enumerated; events go before their calendar.
                foreach (CalendarSchedulerEvent ev in f.Events.ToList())
                {
                    _calendarSchedulerEventRepository.Delete(ev);
                }
                _calendarSchedulerRepository.Delete(id);
                _unitOfWork.SaveChanges();
            }
        }

        public CalendarScheduler GetCalendarScheduler(int id, string userProviderKey, bool isAdministrator)
        {
            CalendarScheduler cs = _calendarSchedulerRepository.Get(id);
            // Returns null to a caller who is neither owner nor administrator;
            // SetCalendarSchedulerIcal and SaveUniqueIdAndSetExportOnTrue treat that null as no
            // access.
            if (cs.UserProviderKey == userProviderKey || isAdministrator)
            {
                return cs;
            }
            return null;
        }

        /// <summary>
        /// True when the calendar is among those visible to the user and either lets others add
        /// events or is owned by the user.
        /// </summary>
        private bool CanAddEventToCalendarScheduler(int id, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
            return _calendarSchedulerRepository.GetCalendarSchedulers(userProviderKey, user.IsOperator).Any(an => an.Id == id && (an.OthersCanAddNewEvent || an.UserProviderKey == userProviderKey));
        }

        /// <summary>
        /// True when the calendar is visible to the user and either lets others edit all events or
        /// is owned by the user. Calendars saved through NewCalendarScheduler or
        /// EditCalendarScheduler with the edit flag also have the add flag.
        /// </summary>
        private bool CanEditEventToCalendarScheduler(int id, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
            return _calendarSchedulerRepository.GetCalendarSchedulers(userProviderKey, user.IsOperator).Any(an => an.Id == id && (an.OthersCanEditAllEvents || an.UserProviderKey == userProviderKey));
        }

        public int InsertEventClassic(DateTime fromUTC, DateTime toUTC, string name, string location, bool allDay, string description, string creatorFullName, string creatorProviderKey,
            int calendarId, bool sendReminderForEveryone, int? typeId, List<CalendarSchedulerEventReminder> reminders, List<int> ticketIds)
        {
            // Null ticketIds count as no tickets.
            if (ticketIds == null) ticketIds = new List<int>();
            if (CanAddEventToCalendarScheduler(calendarId, creatorProviderKey))
            {
                // Returns -1 when the creator may not add to the calendar. Linked tickets are
                // loaded as entities by id, and ids that match no ticket are dropped.
                var eventClassic = new CalendarSchedulerEventClassic()
                {
                    AllDay = allDay,
                    CreatorFullName = creatorFullName,
                    CreatorProviderKey = creatorProviderKey,
                    Description = description,
                    DateFromUTC = fromUTC,
                    DateToUTC = toUTC,
                    DateAddUTC = DateTime.UtcNow,
                    Title = name,
                    CalendarCategoryId = typeId,
                    Location = location,
                    CalendarSchedulerId = calendarId,
                    SendReminderForEveryone = sendReminderForEveryone,
                    Reminders = reminders,
                    UniqueId = Guid.NewGuid().ToString("N") + "@helpdesk.example", // 49 characters: the column holds 50
                    Tickets = _ticketRepository.Query().Where(wh => ticketIds.Contains(wh.Id)).ToList()
                };

                _calendarSchedulerEventClassicRepository.Insert(eventClassic);
                _unitOfWork.SaveChanges();

                // Read after SaveChanges has stored the row.
                return eventClassic.Id;
            }

            return -1;
        }

        /// <summary>
        /// Uses the same two-calendar edit check and the same reminder reconciliation as
        /// UpdateUnavailability, then replaces the ticket links with those for ticketIds.
        /// </summary>
        public void UpdateEventClassic(int id, DateTime fromUTC, DateTime toUTC, string name, string location, bool allDay, string description, int calendarId, string creatorProviderKey,
                 bool sendReminderForEveryone, int? typeId, List<CalendarSchedulerEventReminder> reminders, List<CalendarSchedulerEventReminder> remindersNews, List<int> ticketIds)
        {
            if (CanEditEventToCalendarScheduler(calendarId, creatorProviderKey))
            {
                var eventClassic = _calendarSchedulerEventClassicRepository.Get(id);
                if (eventClassic != null && CanEditEventToCalendarScheduler(eventClassic.CalendarSchedulerId, creatorProviderKey))
                {
                    eventClassic.CalendarSchedulerId = calendarId;
                    eventClassic.AllDay = allDay;
                    eventClassic.DateFromUTC = fromUTC;
                    eventClassic.DateToUTC = toUTC;
                    eventClassic.Description = description;
                    eventClassic.Title = name;
                    eventClassic.CalendarCategoryId = typeId;
                    eventClassic.Location = location;
                    eventClassic.SendReminderForEveryone = sendReminderForEveryone;
                    if (reminders == null) reminders = new List<CalendarSchedulerEventReminder>();
                    if (remindersNews == null) remindersNews = new List<CalendarSchedulerEventReminder>();
                    //Elimino quelli che sono stati rimossi
                    foreach (var r in eventClassic.Reminders.Select(sl => sl.Id).Except(reminders.Select(sl => sl.Id)).ToList())
                    {
                        _calendarSchedulerReminderRepository.Delete(r);
                    }

                    //Aggiorno quelli eistenti
                    foreach (var rmO in eventClassic.Reminders.Where(wh => reminders.Select(sl => sl.Id).Intersect(eventClassic.Reminders.Select(sl => sl.Id)).Contains(wh.Id)))
                    {
                        var r = reminders.FirstOrDefault(fr => fr.Id == rmO.Id);
                        // As in UpdateUnavailability, only a longer lead time clears WasSent; a
                        // shorter one keeps it.
                        if (rmO.Minutes < r.Minutes)
                        {
                            rmO.WasSent = false;//Se avevo messo un minuto e ora ne metto 30 non devo mandare più una mail quando sono sotto i 30 minuti
                        }
                        rmO.Minutes = r.Minutes;
                        rmO.Type = r.Type;
                        _calendarSchedulerReminderRepository.Update(rmO);
                    }

                    //Insert dei nuovi
                    foreach (var cs1 in remindersNews)
                    {
                        eventClassic.Reminders.Add(cs1);
                    }

                    //Come per i viaggi faccio pulisco tutti i ticket e gli imposto da capo
                    eventClassic.Tickets.Clear();
                    // The cleared link set is committed on its own before the new tickets are
                    // loaded and assigned, then committed again. A ticket kept across the update
                    // is therefore unlinked and linked again.
                    _unitOfWork.SaveChanges();

                    // Null ticketIds here leave the event with no tickets, as in
                    // InsertEventClassic.
                    if (ticketIds == null) ticketIds = new List<int>();
                    eventClassic.Tickets = _ticketRepository.Query().Where(wh => ticketIds.Contains(wh.Id)).ToList();
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Same visibility and inclusive overlap rule as GetUnavailabilitiesForRange, but only for
        /// classic events.
        /// </summary>
        public IQueryable<CalendarSchedulerEventClassic> GetEventsForRange(DateTime from, DateTime to, List<int> calendarIds, string userProviderKey)
        {
            var calendars = GetCalendarSchedulers(userProviderKey).Where(wh => calendarIds.Any(an => an == wh.Id)).Select(sl => sl.Id);
            var query = _calendarSchedulerEventClassicRepository.Query();
            query = query.Where(ev => calendars.Contains(ev.CalendarSchedulerId) && ev.DateFromUTC <= to && ev.DateToUTC >= from);
            return query;
        }

        public void DeleteEventClassic(int id)
        {
            var eventClassic = _calendarSchedulerEventClassicRepository.Get(id);
            // An unknown id is ignored instead of raising.
            if (eventClassic != null)
            {
                _calendarSchedulerEventClassicRepository.Delete(eventClassic);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Upsert: creates the selection row for this calendar and user if none exists, otherwise
        /// flips its flag. Either way one commit follows.
        /// </summary>
        public void SetCalendarSchedulerSelection(int calendarId, string userProviderKey, bool selected)
        {
            CalendarSchedulerSelection css = _calendarSchedulerSelectionRepository.Query().FirstOrDefault(fr => fr.CalendarId == calendarId && fr.UserProviderKey == userProviderKey);
            if (css == null)
            {
                _calendarSchedulerSelectionRepository.Insert(new CalendarSchedulerSelection() { CalendarId = calendarId, UserProviderKey = userProviderKey, Selected = selected });
            }
            else
            {
                css.Selected = selected;
            }
            _unitOfWork.SaveChanges();
        }

        public Dictionary<int, bool> SelectedCalendarsForUser(string userProviderKey)
        {
            // Maps calendar id to its selected flag. ToDictionary throws ArgumentException if the
            // user has two rows for the same calendar.
            return _calendarSchedulerSelectionRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey).ToDictionary((CalendarSchedulerSelection fn) => fn.CalendarId, (CalendarSchedulerSelection a) => a.Selected);
        }

        /// <summary>
        /// Runs once per user. The created-for-user marker row stops later runs even if the user
        /// deletes their calendar afterwards. A user who already owns a calendar gets nothing, not
        /// even the marker.
        /// </summary>
        public void CreateCalendarSchedulerOnlyFirstTime(string userProviderKey)
        {
            if (!_calendarSchedulerCreatedForUserRepository.Query().Any(an => an.UserProviderKey == userProviderKey))
            {
                if (!_calendarSchedulerRepository.Query().Any(an => an.UserProviderKey == userProviderKey))
                {
                    MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
                    // The personal calendar is named after the user, is not shared and has no
                    // share type.
                    CalendarScheduler cs = new CalendarScheduler()
                    {
                        Color = "#ffc",
                        Name = user.FullName,
                        Share = false,
                        UserProviderKey = user.UserProviderKey,
                        ShareType = null
                    };
                    _calendarSchedulerRepository.Insert(cs);
                    _calendarSchedulerCreatedForUserRepository.Insert(new CalendarSchedulerCreatedForUser() { UserProviderKey = userProviderKey });
                    _calendarSchedulerSelectionRepository.Insert(new CalendarSchedulerSelection() { CalendarId = cs.Id, UserProviderKey = cs.UserProviderKey, Selected = true });
                    // Besides the owner's own row, adds a selected row for each calendar the user
                    // can see.
                    foreach (CalendarScheduler c in GetCalendarSchedulers(userProviderKey))
                    {
                        _calendarSchedulerSelectionRepository.Insert(new CalendarSchedulerSelection() { CalendarId = c.Id, UserProviderKey = userProviderKey, Selected = true });
                    }

                    // One commit stores the calendar, the marker and all selection rows together.
                    _unitOfWork.SaveChanges();
                }
            }
        }


        public IQueryable<CalendarScheduler> GetCalendarSchedulersForAdministrator()
        {
            // Every calendar, with no visibility filter.
            return _calendarSchedulerRepository.Query();
        }

        /// <summary>
        /// Month version of the category lookup: same half-open month window as
        /// GetUserUnavailabilityInMonth, same grouping into one category per id, with null for
        /// events without a category.
        /// </summary>
        public IQueryable<CalendarCategory> GetCalendarCategories(int month, int year, List<int> calendarIds, string userProviderKey)
        {
            var calendars = GetCalendarSchedulers(userProviderKey).Where(wh => calendarIds.Any(an => an == wh.Id)).Select(sl => sl.Id);
            var monthStart = new DateTime(year, month, 1);
            var monthEnd = monthStart.AddMonths(1);
            var query = _calendarSchedulerEventRepository.Query();
            query = query.Where(ev => calendars.Contains(ev.CalendarSchedulerId) && ev.DateFromUTC < monthEnd && ev.DateToUTC >= monthStart);
            return query.GroupBy(gr => gr.CalendarCategoryId, sl => sl.CalendarCategory).Select(sl => sl.FirstOrDefault());
        }


        public List<CalendarSchedulerEvent> GetAllEvents(string id)
        {
            // The calendar is found by its UniqueId, and only if online export is on; no user is
            // involved. If nothing matches, an empty list is returned.
            var calendar = _calendarSchedulerRepository.Query().FirstOrDefault(fr => fr.UniqueId == id && fr.EnableOnlineExport);

            if (calendar != null)
            {
                var query = _calendarSchedulerEventRepository.Query();
                // Returns events of every subtype in the calendar, with no date limit.
                return query.Where(ev => calendar.Id == ev.CalendarSchedulerId).ToList();
            }

            return new List<CalendarSchedulerEvent>();
        }

        public IList<CalendarSchedulerEventReminder> GetEventsForReminder()
        {
            return _calendarSchedulerReminderRepository.GetEventsForReminder().ToList();
        }

        public void SetCalendarSchedulerIcal(int id, string userProviderKey, bool isAdministrator, bool value)
        {
            // Nothing happens when the caller is neither owner nor administrator.
            var calendar = GetCalendarScheduler(id, userProviderKey, isAdministrator);
            if (calendar != null)
            {
                calendar.EnableOnlineExport = value;
                _unitOfWork.SaveChanges();
            }
        }

        public string SaveUniqueIdAndSetExportOnTrue(int id, string userProviderKey, bool isAdministrator)
        {
            string uniqueId;
            // Draws 15-character random strings until one is not used by any calendar, checking
            // the database each time.
            do
            {
                uniqueId = StringUtils.RandomString(15);
            } while (_calendarSchedulerRepository.Query().Any(an => an.UniqueId == uniqueId));

            // The id is returned even when the caller may not access the calendar; in that case
            // nothing is saved.
            var calendar = GetCalendarScheduler(id, userProviderKey, isAdministrator);
            if (calendar != null)
            {
                calendar.EnableOnlineExport = true;
                calendar.UniqueId = uniqueId;
                _unitOfWork.SaveChanges();
            }

            return uniqueId;
        }

        public IQueryable<CalendarSchedulerEventClassic> GetEventsForTicketAndUser(int id, string userProviderKey, bool takePass = false)
        {
            // Classic events in visible calendars that are linked to the ticket. By default only
            // events whose end is still in the future are kept; takePass also includes past ones.
            return GetCalendarSchedulers(userProviderKey).SelectMany(sl => sl.Events.OfType<CalendarSchedulerEventClassic>()).Where(dt => (takePass || DateTime.UtcNow < dt.DateToUTC) && dt.Tickets.Any(an => an.Id == id));
        }

        public bool ExistEventForUserAndTicketInPass(int ticketId, string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
            // Start of today in the user's time zone, in UTC: convert now to local time, take its
            // date at midnight, convert back. Example: a user at UTC+2 at 01:30 local time gets
            // local midnight, which is 22:00 UTC the previous day.
            var dateUtc = TimeZoneInfo.ConvertTimeToUtc(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, user.TimeZone).Date, user.TimeZone);
            // True when any classic event in a visible calendar that is linked to the ticket
            // started or ended before that moment.
            return GetCalendarSchedulers(userProviderKey).SelectMany(sl => sl.Events.OfType<CalendarSchedulerEventClassic>()).Any(dt => (dateUtc > dt.DateToUTC || dateUtc > dt.DateFromUTC) && dt.Tickets.Any(an => an.Id == ticketId));
        }
    }
}
