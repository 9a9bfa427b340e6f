/*
 * Manages time-tracking records for tickets: creating and editing them, optionally cut into one
 * record per local calendar day, filtering them, changing many at once, deleting them, and running
 * a per-user stopwatch whose unfinished entry is kept as a draft record. Repositories stage
 * inserts, updates and deletes, and each write method commits them with one
 * IUnitOfWork.SaveChanges call. After saving, the add, edit and delete paths write a user activity
 * event and run automation events. TrackTimeRecordsWhereRight builds the filter query, and
 * GetTrackTimeRecordsByIdsOrByFilter uses it or an id list to pick the records for every bulk
 * setter. The stopwatch methods share draft records, and the ticket and filter queries leave them
 * out.
 */
using LinqKit;
using Requestor.Application.Core;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Rebex.Mail;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class TrackTimeRecordService : ITrackTimeRecordService
    {
        /// <summary>
        /// Repositories only stage changes; nothing reaches the store until _unitOfWork.SaveChanges
        /// runs, so each write method below ends with that call.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IEventService _eventService;
        private ITrackTimeRecordRepository _trackTimeRecordRepository;
        private ITrackTimeGroupRepository _trackTimeGroupRepository;
        private IActivityRepository _activityRepository;
        private IAutomationEventLogRepository _automationEventLogRepository;
        private IStopWatchRepository _stopWatchRepository;

        public TrackTimeRecordService(IUnitOfWork unitOfWork, IEventService eventService, ITrackTimeRecordRepository trackTimeRecordRepository, ITrackTimeGroupRepository trackTimeGroupRepository, IActivityRepository activityRepository, IAutomationEventLogRepository automationEventLogRepository, IStopWatchRepository stopWatchRepository)
        {
            this._unitOfWork = unitOfWork;
            this._eventService = eventService;
            this._trackTimeRecordRepository = trackTimeRecordRepository;
            this._trackTimeGroupRepository = trackTimeGroupRepository;
            this._activityRepository = activityRepository;
            this._automationEventLogRepository = automationEventLogRepository;
            this._stopWatchRepository = stopWatchRepository;
        }


        /// <summary>
        /// Returns the ticket's non-draft records, oldest first by CreatedUTC. Stopwatch drafts are
        /// left out so an unfinished entry never shows as logged time.
        /// </summary>
        public List<TrackTimeRecord> GetTrackTimeRecords(int ticketId)
        {
            var trackTime = this._trackTimeRecordRepository.Query().Where(x => x.TicketId == ticketId && x.Draft == false).OrderBy(x => x.CreatedUTC).ToList();
            return trackTime;
        }

        /// <summary>
        /// Returns a deferred query over all non-draft records; callers can add filters before it
        /// runs.
        /// </summary>
        public IQueryable<TrackTimeRecord> AllTimeTrackRecords()
        {
            return this._trackTimeRecordRepository.Query().Where(x => x.Draft == false);
        }

        /// <summary>
        /// Stamps CreatedUTC, LastUpdatedUtc and ApprovedChangedUtc with the same instant, saves
        /// the record or its per-day pieces, then logs and runs automation for each saved record.
        /// Returns the saved records in chronological order.
        /// </summary>
        public List<TrackTimeRecord> AddTrackTimeRecord(TrackTimeRecord trackTimeRecord, string loggedUserProviderKey, bool splitByDays)
        {
            // The timestamps are set before any split so that CreateCopyTrackTimeRecord carries
            // the same creation instant into every piece.
            DateTime CreatedUTC = DateTime.UtcNow;
            trackTimeRecord.CreatedUTC = CreatedUTC;
            trackTimeRecord.LastUpdatedUtc = CreatedUTC;
            trackTimeRecord.ApprovedChangedUtc = CreatedUTC;

            // The activity is read only to learn its type, which decides whether splitting
            // applies.
            Activity activity = this._activityRepository.Get(trackTimeRecord.ActivityId);

            var trackTimeRecords = new List<TrackTimeRecord>() { trackTimeRecord };
            // Only Time activities are split. Other types are stored as a single record
            // even when splitByDays is set.
            if (splitByDays && activity.Type == ActivityTypeEnum.Time)
            {
                // The split list replaces the single record, so the caller's own object is not
                // inserted; only its copies are.
                trackTimeRecords = CreateSplitedTrackTimeRecords(trackTimeRecord, loggedUserProviderKey);
            }

            foreach (var tr in trackTimeRecords)
            {
                this._trackTimeRecordRepository.Insert(tr);
            }

            // Saving before the logging loop lets the store assign Ids, which the events below
            // read through tr.Id.
            this._unitOfWork.SaveChanges();

            foreach (var tr in trackTimeRecords)
            {
                // One NewTrackTimeRecord event per stored record, with the description cut to 256
                // characters by StringUtils.Truncate.
                this._eventService.InsertUserActivityLog(new Domain.Model.Entities.Event()
                {
                    DateAddUTC = DateTime.UtcNow,
                    Type = Domain.Enumerations.EventTypeEnum.NewTrackTimeRecord,
                    UserProviderKey = loggedUserProviderKey,
                    TrackTimeRecordId = tr.Id,
                    TrackTimeRecordDescription = StringUtils.Truncate(tr.Description, 256, true),
                    TrackTimeRecordDateCreatedUtc = trackTimeRecord.CreatedUTC
                });

                // Automation runs once per saved record, so a split entry triggers
                // TrackTimeRecordCreated once for each day piece.
                AutomationEventActionCore.CheckAndRunAutomationEvents(tr, Domain.Model.Enumerations.AutomationEventSourceEnum.TrackTimeRecordCreated);
            }

            return trackTimeRecords;
        }

        /// <summary>
        /// Cuts the interval FromUtc..UntilUtc into pieces that end at local midnight in the logged
        /// user's time zone, each with its own DurationInSeconds. Both FromUtc and UntilUtc must
        /// have values. Example: local 22:00 to 03:00 the next day gives 22:00–00:00 (7200 s) and
        /// 00:00–03:00 (10800 s). If FromUtc is not earlier than UntilUtc the loop never runs and
        /// the list is empty.
        /// </summary>
        private List<TrackTimeRecord> CreateSplitedTrackTimeRecords(TrackTimeRecord trackTimeRecord, string loggedUserProviderKey)
        {
            var trackTimeRecords = new List<TrackTimeRecord>();
            var user = Core.Users.MembershipR.GetUserByUserProviderKey(loggedUserProviderKey);
            // The bounds are converted to the user's local time because a day boundary means local
            // midnight, not UTC midnight.
            var from = TimeZoneInfo.ConvertTimeFromUtc(trackTimeRecord.FromUtc.Value, user.TimeZone);
            var until = TimeZoneInfo.ConvertTimeFromUtc(trackTimeRecord.UntilUtc.Value, user.TimeZone);

            // Each pass emits one piece and moves from forward to the next boundary, so the loop
            // ends once from reaches until.
            while (from < until)
            {
                var trackTimeRecordCopy = this.CreateCopyTrackTimeRecord(trackTimeRecord);
                trackTimeRecordCopy.FromUtc = TimeZoneInfo.ConvertTimeToUtc(from, user.TimeZone);
                // DateOfImplementationUtc follows each piece's start, so the timespan filter
                // places each piece on its own day.
                trackTimeRecordCopy.DateOfImplementationUtc = trackTimeRecordCopy.FromUtc.Value;

                // Date drops the time of day, so this is local midnight at the start of the
                // following day.
                var until2 = from.AddDays(1).Date;

                // The last piece stops at the real end instead of at midnight; from then equals
                // until and the loop exits.
                from = until2 > until ? until : until2;


                trackTimeRecordCopy.UntilUtc = TimeZoneInfo.ConvertTimeToUtc(from, user.TimeZone);
                // The duration is measured in UTC after conversion, so a piece that spans a
                // daylight-saving change gets its true elapsed seconds, and the fractional part is
                // truncated by the cast.
                trackTimeRecordCopy.DurationInSeconds = (long) (trackTimeRecordCopy.UntilUtc.Value - trackTimeRecordCopy.FromUtc.Value).TotalSeconds;
                trackTimeRecords.Add(trackTimeRecordCopy);
            }

            return trackTimeRecords;
        }


        /// <summary>
        /// Builds a new record with the same field values as the source. Id is not set, so the
        /// store treats it as a new row. Navigation references such as Activity, Customer, Ticket
        /// and TrackTimeGroup point to the same objects as the source. Draft, Id and the event and
        /// automation-log collections are not copied.
        /// </summary>
        private TrackTimeRecord CreateCopyTrackTimeRecord(TrackTimeRecord trackTimeRecord)
        {
            return new TrackTimeRecord()
            {
                Activity = trackTimeRecord.Activity,
                ActivityId = trackTimeRecord.ActivityId,
                Approved = trackTimeRecord.Approved,
                ApprovedChangedByUserProviderKey = trackTimeRecord.ApprovedChangedByUserProviderKey,
                ApprovedChangedUtc = trackTimeRecord.ApprovedChangedUtc,
                AssignedToUserFullName = trackTimeRecord.AssignedToUserFullName,
                AssignedToUserProviderKey = trackTimeRecord.AssignedToUserProviderKey,
                Count = trackTimeRecord.Count,
                CreatedByUserFullName = trackTimeRecord.CreatedByUserFullName,
                ApprovedChangedByUser = trackTimeRecord.ApprovedChangedByUser,
                CreatedByUserProviderKey = trackTimeRecord.CreatedByUserProviderKey,
                CreatedUTC = trackTimeRecord.CreatedUTC,
                Currency = trackTimeRecord.Currency,
                Customer = trackTimeRecord.Customer,
                CustomerId = trackTimeRecord.CustomerId,
                DateOfImplementationUtc = trackTimeRecord.DateOfImplementationUtc,
                Description = trackTimeRecord.Description,
                DurationInSeconds = trackTimeRecord.DurationInSeconds,
                GeneralUnitLabel = trackTimeRecord.GeneralUnitLabel,
                FromUtc = trackTimeRecord.FromUtc,
                InvoicedDate = trackTimeRecord.InvoicedDate,
                InvoiceNumber = trackTimeRecord.InvoiceNumber,
                InvoiceState = trackTimeRecord.InvoiceState,
                LastUpdatedByUserProviderKey = trackTimeRecord.LastUpdatedByUserProviderKey,
                LastUpdatedUtc = trackTimeRecord.LastUpdatedUtc,
                Price = trackTimeRecord.Price,
                TicketId = trackTimeRecord.TicketId,
                Ticket = trackTimeRecord.Ticket,
                TimeUnit = trackTimeRecord.TimeUnit,
                TotalPrice = trackTimeRecord.TotalPrice,
                TrackTimeGroup = trackTimeRecord.TrackTimeGroup,
                TrackTimeGroupId = trackTimeRecord.TrackTimeGroupId,
                UntilUtc = trackTimeRecord.UntilUtc,
            };
        }


        /// <summary>
        /// Builds a deferred query over non-draft records; each argument that is given narrows it
        /// further, and every null or empty argument is ignored. The logged user is looked up for
        /// the "my records" test and for the time zone used by both date ranges.
        /// </summary>
        public IQueryable<TrackTimeRecord> TrackTimeRecordsWhereRight(string loggedUserProviderKey, string invoiceTimespan , string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var user = Core.Users.MembershipR.GetUserByUserProviderKey(loggedUserProviderKey);
            var trackTimeRecords = this._trackTimeRecordRepository.Query().Where(x => x.Draft == false);

            if (ticketId != null)
            {
                trackTimeRecords = trackTimeRecords.Where(wh => wh.TicketId == ticketId);
            }

            if (customerId != null)
            {
                trackTimeRecords = trackTimeRecords.Where(wh => wh.CustomerId == customerId);
            }

            if (approved != null)
            {
                trackTimeRecords = trackTimeRecords.Where(wh => wh.Approved == approved);
            }

            if (activityId != null)
            {
                trackTimeRecords = trackTimeRecords.Where(wh => wh.ActivityId == activityId);
            }

            // An empty list is treated like null, so it does not filter everything out.
            if (invoiceStates != null && invoiceStates.Any())
            {
                trackTimeRecords = trackTimeRecords.Where(wh => invoiceStates.Contains(wh.InvoiceState));
            }

            if (groupId != null)
            {
                trackTimeRecords = trackTimeRecords.Where(wh => wh.TrackTimeGroupId == groupId);
            }

            // userProviderKeys is a comma-separated list matched against the assigned user; parts
            // are not trimmed, so spaces after commas become part of the key.
            if (!string.IsNullOrEmpty(userProviderKeys))
            {
                var userProviderKeysList = userProviderKeys.Split(',').ToList();
                trackTimeRecords = trackTimeRecords.Where(wh => userProviderKeysList.Contains(wh.AssignedToUserProviderKey));
            }

            if (myTrackTimeRecords)
            {
                // "My records" means records the user either created or is assigned to.
                trackTimeRecords = trackTimeRecords.Where(wh => wh.CreatedByUserProviderKey == user.UserProviderKey || wh.AssignedToUserProviderKey == user.UserProviderKey);
            }

            // timespan has the form "start-end" in the user's local time; the date parts must not
            // contain '-', since only the first two pieces after Split are read and DateTime.Parse
            // uses the current culture.
            if (!string.IsNullOrEmpty(timespan))
            {
                var dates = timespan.Split('-');
                var timespanFromUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(dates[0]),user.TimeZone);
                // The end date gets one day added and is compared with <, so the whole end day in
                // the user's time zone is included: a range ending on day D covers records up to,
                // but not including, local midnight after D.
                var timespanUntilUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(dates[1]).AddDays(1), user.TimeZone);

                trackTimeRecords = trackTimeRecords.Where(wh => wh.DateOfImplementationUtc >= timespanFromUtc && wh.DateOfImplementationUtc < timespanUntilUtc);
            }

            // The invoice date range uses the same "start-end" format and the same inclusive-end
            // rule, applied to InvoicedDate.
            if (!string.IsNullOrEmpty(invoiceTimespan))
            {
                var dates = invoiceTimespan.Split('-');
                var timespanFromUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(dates[0]), user.TimeZone);
                var timespanUntilUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(dates[1]).AddDays(1), user.TimeZone);

                trackTimeRecords = trackTimeRecords.Where(wh => wh.InvoicedDate >= timespanFromUtc && wh.InvoicedDate < timespanUntilUtc);
            }

            return trackTimeRecords;
        }

        /// <summary>
        /// Moves the chosen records into group groupIdForSet; a null group clears the assignment.
        /// The selection rules are those of GetTrackTimeRecordsByIdsOrByFilter.
        /// </summary>
        public void SetTrackTimeRecordsGroup(string loggedUserProviderKey, int? groupIdForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var trackTimeRecords = this.GetTrackTimeRecordsByIdsOrByFilter(loggedUserProviderKey, ids, selectAll, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);

            // ToList runs the query once and loads the records, so changing them does not affect
            // the enumeration.
            foreach (var trDb in trackTimeRecords.ToList())
            {
                trDb.TrackTimeGroupId = groupIdForSet;
                this._trackTimeRecordRepository.Update(trDb);
            }

            this._unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Writes the same invoice state, number and date to every chosen record in one save; a
        /// null number or date overwrites any existing value.
        /// </summary>
        public void SetTrackTimeRecordsInvoiceState(string loggedUserProviderKey, InvoiceStateEnum invoiceStateForSet, string invoiceNumberForSet, DateTime? invoiceDateForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var trackTimeRecords = this.GetTrackTimeRecordsByIdsOrByFilter(loggedUserProviderKey, ids, selectAll, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);

            foreach (var trDb in trackTimeRecords.ToList())
            {
                trDb.InvoiceState = invoiceStateForSet;
                trDb.InvoiceNumber = invoiceNumberForSet;
                trDb.InvoicedDate = invoiceDateForSet;
                this._trackTimeRecordRepository.Update(trDb);
            }

            this._unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Reassigns the chosen records to operatorForSet and copies that user's full name into
        /// each record, since the name is stored next to the key.
        /// </summary>
        public void SetTrackTimeRecordsOperator(string loggedUserProviderKey, string operatorForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var trackTimeRecords = this.GetTrackTimeRecordsByIdsOrByFilter(loggedUserProviderKey, ids, selectAll, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);

            foreach (var trDb in trackTimeRecords.ToList())
            {
                var user = Core.Users.MembershipR.GetUserByUserProviderKey(operatorForSet);
                trDb.AssignedToUserProviderKey = operatorForSet;
                trDb.AssignedToUserFullName = user.FullName;
                this._trackTimeRecordRepository.Update(trDb);
            }

            this._unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Sets CustomerId on every chosen record; null removes the customer link.
        /// </summary>
        public void SetTrackTimeRecordsCustomer(string loggedUserProviderKey, int? customerForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var trackTimeRecords = this.GetTrackTimeRecordsByIdsOrByFilter(loggedUserProviderKey, ids, selectAll, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);

            foreach (var trDb in trackTimeRecords.ToList())
            {
                trDb.CustomerId = customerForSet;
                this._trackTimeRecordRepository.Update(trDb);
            }

            this._unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Changes approval only on records whose current value differs, so the
        /// ApprovedChangedByUserProviderKey and ApprovedChangedUtc stamps stay as they were on
        /// records already in the requested state.
        /// </summary>
        public void SetTrackTimeRecordsApproval(string loggedUserProviderKey, Boolean approvalForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var trackTimeRecords = this.GetTrackTimeRecordsByIdsOrByFilter(loggedUserProviderKey, ids, selectAll, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);

            foreach (var trDb in trackTimeRecords.Where(wh => wh.Approved != approvalForSet).ToList())
            {
                trDb.Approved = approvalForSet;
                trDb.ApprovedChangedByUserProviderKey = loggedUserProviderKey;
                trDb.ApprovedChangedUtc = DateTime.UtcNow;
                this._trackTimeRecordRepository.Update(trDb);
            }

            this._unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Moves the chosen records to another activity. Only ActivityId changes;
        /// DurationInSeconds, Count and the price fields are left as stored.
        /// </summary>
        public void SetTrackTimeRecordsActivity(string loggedUserProviderKey, int activityForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var trackTimeRecords = this.GetTrackTimeRecordsByIdsOrByFilter(loggedUserProviderKey, ids, selectAll, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);

            foreach (var trDb in trackTimeRecords.ToList())
            {
                trDb.ActivityId = activityForSet;
                this._trackTimeRecordRepository.Update(trDb);
            }

            this._unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns the distinct activity types among the chosen records by reading each record's
        /// Activity navigation property. An empty selection gives an empty list.
        /// </summary>
        public List<ActivityTypeEnum> GetActivityTypesForTrackTimerRecords(string loggedUserProviderKey, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var tr = this.GetTrackTimeRecordsByIdsOrByFilter(loggedUserProviderKey, ids, selectAll, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);

            return tr.Select(s => s.Activity.Type).Distinct().ToList();
        }

        /// <summary>
        /// Picks the records for a bulk action: with useFilterParameters set, the filter query from
        /// TrackTimeRecordsWhereRight; otherwise only the listed ids, with every filter argument
        /// ignored. A null id list becomes empty and matches nothing.
        /// </summary>
        public IQueryable<TrackTimeRecord> GetTrackTimeRecordsByIdsOrByFilter(string loggedUserProviderKey, List<int> trackTimeRecordIds, bool useFilterParameters, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            // The starting empty query is replaced in both branches, so it is what the method
            // would return only if neither branch ran.
            var retVal = Enumerable.Empty<TrackTimeRecord>().AsQueryable();

            if (!useFilterParameters)
            {
                if (trackTimeRecordIds == null)
                {
                    trackTimeRecordIds = new List<int>();
                }

                retVal = this._trackTimeRecordRepository.Query().Where(wh => trackTimeRecordIds.Contains(wh.Id));
            }
            else if (useFilterParameters)
            {
                retVal = this.TrackTimeRecordsWhereRight(loggedUserProviderKey, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords);    
            }

            return retVal;
        }

        /// <summary>
        /// Keeps only those ids whose records also pass the filter and drops the rest. The filtered
        /// records are loaded into memory first, and the result follows their order with each id at
        /// most once, even if ids repeats it. A null ids list yields an empty result.
        /// </summary>
        public List<int> CheckTrackTimeRecordIdsForWhereRights(string loggedUserProviderKey, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords)
        {
            var trackTimeRecords = this.TrackTimeRecordsWhereRight(loggedUserProviderKey, invoiceTimespan, timespan, ticketId, groupId, userProviderKeys, activityId, customerId, invoiceStates, approved, myTrackTimeRecords).ToList();

            if (ids == null)
            {
                ids = new List<int>();
            }

            var retVal = trackTimeRecords.Where(s => ids.Contains(s.Id)).Select(s => s.Id).ToList();

            return retVal;
        }

        /// <summary>
        /// Deletes one record after clearing the TrackTimeRecordId references held by its
        /// automation logs and events, so those rows remain and no longer point at the removed
        /// record.
        /// </summary>
        public void DeleteTrackTimeRecord(int trackTimeRecordId, string loggedUserProviderKey)
        {            
            var trackTimeRecord = this._trackTimeRecordRepository.Get(trackTimeRecordId);
            // ToList copies the collection first, so clearing the foreign keys cannot change the
            // collection while it is being iterated.
            foreach(var automationEventLog in trackTimeRecord.AutomationEventLogs.ToList())
            {
                automationEventLog.TrackTimeRecordId = null;
                this._automationEventLogRepository.Update(automationEventLog);
            }

            foreach (var eventObj in trackTimeRecord.Events.ToList())
            {
                eventObj.TrackTimeRecordId = null;
            }

            this._trackTimeRecordRepository.Delete(trackTimeRecord);         
            this._unitOfWork.SaveChanges();


            // The delete event carries no TrackTimeRecordId because the row is already gone;
            // description and creation time come from the entity still held in memory.
            this._eventService.InsertUserActivityLog(new Domain.Model.Entities.Event()
            {
                DateAddUTC = DateTime.UtcNow,
                Type = Domain.Enumerations.EventTypeEnum.DeleteTrackTimeRecord,
                UserProviderKey = loggedUserProviderKey,
                TrackTimeRecordDescription = StringUtils.Truncate(trackTimeRecord.Description, 256, true),
                TrackTimeRecordDateCreatedUtc = trackTimeRecord.CreatedUTC
            });

            // Automation receives the in-memory entity of the deleted record, so rules can still
            // read its values.
            AutomationEventActionCore.CheckAndRunAutomationEvents(trackTimeRecord, Domain.Model.Enumerations.AutomationEventSourceEnum.TrackTimeRecordDeleted);
        }

        /// <summary>
        /// Looks up a record by id through the repository, drafts included.
        /// </summary>
        public TrackTimeRecord GetTrackTimeRecord(int trackTimeRecordId)
        {
            return this._trackTimeRecordRepository.Get(trackTimeRecordId);
        }


        /// <summary>
        /// Stores a record from imported data: the TimeSpan becomes whole seconds, with fractions
        /// truncated by the cast. No activity event is logged and no automation runs for it.
        /// </summary>
        public void ImportTrackTimeRecord(int ticketId, TimeSpan duration, string description, string userProviderKey, string userFullName, DateTime createdUTC)
        {
            var tr = new TrackTimeRecord()
            {
                TicketId = ticketId,
                DurationInSeconds = (long)duration.TotalSeconds,
                Description = description,
                CreatedByUserProviderKey = userProviderKey,
                CreatedByUserFullName = userFullName,
                CreatedUTC = createdUTC
            };

            this._trackTimeRecordRepository.Insert(tr);
            this._unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Applies the edited values to the stored record and, for a Time activity with
        /// splitByDays, keeps the first day piece in the existing row and inserts the other pieces
        /// as new records. Returns null when the id does not exist; otherwise the existing row
        /// comes first, followed by any new pieces.
        /// </summary>
        public List<TrackTimeRecord> EditTrackTimeRecord(TrackTimeRecord trackTimeRecord, string loggedUserProviderKey, bool splitByDays)
        {
            var trackTimeRecordDb = this._trackTimeRecordRepository.Get(trackTimeRecord.Id);

            if (trackTimeRecordDb != null)
            {
                // The activity comes from the edited values, so the split decision uses the
                // activity being saved rather than the stored one.
                Activity activity = this._activityRepository.Get(trackTimeRecord.ActivityId);

                var trackTimeRecords = new List<TrackTimeRecord>();

                // From here on, trackTimeRecord refers to the stored entity, so the split below
                // uses the updated FromUtc and UntilUtc.
                trackTimeRecord = this.UpdateTrackTimeRecord(trackTimeRecord, trackTimeRecordDb, loggedUserProviderKey);

                if (splitByDays && activity.Type == ActivityTypeEnum.Time)
                {
                    // Indexing the first piece relies on the split producing at least one, which
                    // holds when FromUtc is earlier than UntilUtc.
                    trackTimeRecords = this.CreateSplitedTrackTimeRecords(trackTimeRecord, loggedUserProviderKey);
                    trackTimeRecords[0].Id = trackTimeRecord.Id;

                    // The existing row is overwritten with the first day's bounds and duration.
                    // Its Approved value matches the copy's, so the approval stamps stay
                    // unchanged.
                    trackTimeRecord = this.UpdateTrackTimeRecord(trackTimeRecords.FirstOrDefault(), trackTimeRecordDb, loggedUserProviderKey);

                    // The first piece is dropped from the list because it now lives in the
                    // existing row; the rest become new records.
                    trackTimeRecords.RemoveAt(0);
                    foreach (var tr in trackTimeRecords)
                    {
                        // New pieces are stamped as created now by the editing user, which
                        // replaces the creation data they copied from the original record.
                        tr.LastUpdatedUtc = tr.CreatedUTC = DateTime.UtcNow;
                        tr.LastUpdatedByUserProviderKey = tr.CreatedByUserProviderKey = loggedUserProviderKey;
                        tr.CreatedByUserFullName = Core.Users.MembershipR.GetUserByUserProviderKey(loggedUserProviderKey)?.FullName;
                        this._trackTimeRecordRepository.Insert(tr);
                    }
                }

                // One save commits the update and all inserts together, and it assigns the Ids
                // that the events for the new pieces read.
                this._unitOfWork.SaveChanges();
              
                this._eventService.InsertUserActivityLog(new Domain.Model.Entities.Event()
                {
                    DateAddUTC = DateTime.UtcNow,
                    Type = Domain.Enumerations.EventTypeEnum.UpdateTrackTimeRecord,
                    UserProviderKey = loggedUserProviderKey,
                    TrackTimeRecordId = trackTimeRecord.Id,
                    TrackTimeRecordDescription = StringUtils.Truncate(trackTimeRecord.Description, 256, true),
                    TrackTimeRecordDateCreatedUtc = trackTimeRecord.CreatedUTC
                });
                
                // The edited row raises TrackTimeRecordUpdated, while each new piece below raises
                // TrackTimeRecordCreated, just as it would in AddTrackTimeRecord.
                AutomationEventActionCore.CheckAndRunAutomationEvents(trackTimeRecord, Domain.Model.Enumerations.AutomationEventSourceEnum.TrackTimeRecordUpdated);

                foreach (var tr in trackTimeRecords)
                {
                    this._eventService.InsertUserActivityLog(new Domain.Model.Entities.Event()
                    {
                        DateAddUTC = DateTime.UtcNow,
                        Type = Domain.Enumerations.EventTypeEnum.NewTrackTimeRecord,
                        UserProviderKey = loggedUserProviderKey,
                        TrackTimeRecordId = tr.Id,
                        TrackTimeRecordDescription = StringUtils.Truncate(tr.Description, 256, true),
                        TrackTimeRecordDateCreatedUtc = tr.CreatedUTC
                    });

                    AutomationEventActionCore.CheckAndRunAutomationEvents(tr, Domain.Model.Enumerations.AutomationEventSourceEnum.TrackTimeRecordCreated);
                }

                // The updated row goes back to the front, so callers get the pieces in
                // chronological order.
                trackTimeRecords.Insert(0, trackTimeRecord);

                return trackTimeRecords;
            }

            return null;
        }

        /// <summary>
        /// Copies the editable fields onto the tracked entity, stamps who changed it and when, and
        /// returns that entity. The approval stamps move only when Approved actually changes.
        /// CreatedUTC, the creator fields and Draft are left as stored.
        /// </summary>
        private TrackTimeRecord UpdateTrackTimeRecord(TrackTimeRecord trackTimeRecord, TrackTimeRecord trackTimeRecordDb, string loggedUserProviderKey)
        {
            trackTimeRecordDb.DurationInSeconds = trackTimeRecord.DurationInSeconds;
            trackTimeRecordDb.FromUtc = trackTimeRecord.FromUtc;
            trackTimeRecordDb.ActivityId = trackTimeRecord.ActivityId;
            trackTimeRecordDb.Count = trackTimeRecord.Count;
            trackTimeRecordDb.UntilUtc = trackTimeRecord.UntilUtc;
            trackTimeRecordDb.Description = trackTimeRecord.Description;
            trackTimeRecordDb.AssignedToUserProviderKey = trackTimeRecord.AssignedToUserProviderKey;
            trackTimeRecordDb.AssignedToUserFullName = trackTimeRecord.AssignedToUserFullName;
            trackTimeRecordDb.CustomerId = trackTimeRecord.CustomerId;                      
            trackTimeRecordDb.TicketId = trackTimeRecord.TicketId;
            trackTimeRecordDb.Price = trackTimeRecord.Price;
            trackTimeRecordDb.Currency = trackTimeRecord.Currency;
            trackTimeRecordDb.InvoiceState = trackTimeRecord.InvoiceState;
            trackTimeRecordDb.TrackTimeGroupId = trackTimeRecord.TrackTimeGroupId;
            trackTimeRecordDb.InvoiceNumber = trackTimeRecord.InvoiceNumber;
            trackTimeRecordDb.InvoicedDate = trackTimeRecord.InvoicedDate;
            trackTimeRecordDb.GeneralUnitLabel = trackTimeRecord.GeneralUnitLabel;
            trackTimeRecordDb.TimeUnit = trackTimeRecord.TimeUnit;
            trackTimeRecordDb.TotalPrice = trackTimeRecord.TotalPrice;
            trackTimeRecordDb.DateOfImplementationUtc = trackTimeRecord.DateOfImplementationUtc;
            trackTimeRecordDb.LastUpdatedByUserProviderKey = loggedUserProviderKey;
            trackTimeRecordDb.LastUpdatedUtc = DateTime.UtcNow;
            if (trackTimeRecordDb.Approved != trackTimeRecord.Approved)
            {
                trackTimeRecordDb.Approved = trackTimeRecord.Approved;
                trackTimeRecordDb.ApprovedChangedByUserProviderKey = loggedUserProviderKey;
                trackTimeRecordDb.ApprovedChangedUtc = DateTime.UtcNow;
            }

            this._trackTimeRecordRepository.Update(trackTimeRecordDb);

            return trackTimeRecordDb;
        }

        /// <summary>
        /// Fetches the user's stopwatch by key; there is at most one per user, and null means none
        /// exists.
        /// </summary>
        public StopWatch GetStopWatch(string userProviderKey)
        {
            var stopWatch = this._stopWatchRepository.Get(userProviderKey);

            return stopWatch;
        }

        /// <summary>
        /// Discards the user's stopwatch and its draft record together in one save, so both are
        /// gone after a reset; either one may be missing.
        /// </summary>
        public void ResetStopWatch(string userProviderKey)
        {
            var stopWatch = this.GetStopWatch(userProviderKey);

            if (stopWatch != null)
            {
                this._stopWatchRepository.Delete(stopWatch);
            }

            var trackTimeRecordDraft = this.GetTrackTimeRecordForStopWatch(userProviderKey);
            if (trackTimeRecordDraft != null)
            {
                this._trackTimeRecordRepository.Delete(trackTimeRecordDraft);
            }

            this._unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Starts the user's stopwatch, creating it at zero seconds when none exists. WhenUtc is
        /// set to now, which marks the point from which PauseStopWatch later measures elapsed time.
        /// </summary>
        public StopWatch RunStopWatch(string userProviderKey)
        {
            var stopWatch = this._stopWatchRepository.Get(userProviderKey);

            if (stopWatch != null)
            {
                stopWatch.State = StopWatchStateEnum.Running;
                stopWatch.WhenUtc = DateTime.UtcNow;
                stopWatch.Seconds += (int)(DateTime.UtcNow - stopWatch.WhenUtc).TotalSeconds;
                this._stopWatchRepository.Update(stopWatch);
            }
            else
            {
                stopWatch = new StopWatch()
                {
                    UserId = userProviderKey,
                    Seconds = 0,
                    State = StopWatchStateEnum.Running,
                    WhenUtc = DateTime.UtcNow
                };
                this._stopWatchRepository.Insert(stopWatch);
            }

            this._unitOfWork.SaveChanges();

            return stopWatch;

        }

        /// <summary>
        /// Adds the whole seconds since WhenUtc to the total and marks the stopwatch paused.
        /// Example: WhenUtc at 10:00:00 and a pause at 10:01:30.7 add 90 seconds. With no
        /// stopwatch, nothing changes and null is returned.
        /// </summary>
        public StopWatch PauseStopWatch(string userProviderKey)
        {
            var stopWatch = this._stopWatchRepository.Get(userProviderKey);

            if (stopWatch != null)
            {
                stopWatch.Seconds += (int)(DateTime.UtcNow - stopWatch.WhenUtc).TotalSeconds;
                stopWatch.State = StopWatchStateEnum.Paused;
                stopWatch.WhenUtc = DateTime.UtcNow;
                this._stopWatchRepository.Update(stopWatch);
            }

            this._unitOfWork.SaveChanges();

            return stopWatch;

        }


        /// <summary>
        /// Overwrites the total with a given value and restarts the reference time, so a later
        /// pause counts only time from this call onward. Returns null when the user has no
        /// stopwatch.
        /// </summary>
        public StopWatch SetSeconds(string userProviderKey, int seconds)
        {
            var stopWatch = this._stopWatchRepository.Get(userProviderKey);

            if (stopWatch != null)
            {
                stopWatch.WhenUtc = DateTime.UtcNow;
                stopWatch.Seconds = seconds;
                this._stopWatchRepository.Update(stopWatch);
            }

            this._unitOfWork.SaveChanges();

            return stopWatch;

        }


        /// <summary>
        /// Returns the user's draft record, or null. SingleOrDefault requires at most one draft per
        /// creator, which SaveTrackTimeRecordForStopWatch maintains.
        /// </summary>
        public TrackTimeRecord GetTrackTimeRecordForStopWatch(string userProviderKey)
        {
            var trackTimeRecordDraft = this._trackTimeRecordRepository.Query().SingleOrDefault(x => x.CreatedByUserProviderKey == userProviderKey && x.Draft == true);
            return trackTimeRecordDraft;
        }

        /// <summary>
        /// Stores the given record as the user's only draft: the passed object is stamped and
        /// marked Draft, any existing draft is deleted, and the delete and insert are committed in
        /// one save.
        /// </summary>
        public void SaveTrackTimeRecordForStopWatch(TrackTimeRecord trackTimeRecord, string userProviderKey)
        {
            DateTime CreatedUTC = DateTime.UtcNow;
            trackTimeRecord.CreatedUTC = CreatedUTC;
            trackTimeRecord.ApprovedChangedUtc = CreatedUTC;
            trackTimeRecord.CreatedByUserProviderKey = userProviderKey;
            trackTimeRecord.Draft = true;

            // Removing the old draft first keeps a single draft per user, which the
            // SingleOrDefault lookups depend on.
            var trackTimeRecordDb = this._trackTimeRecordRepository.Query().SingleOrDefault(x => x.CreatedByUserProviderKey == userProviderKey && x.Draft == true);
            if (trackTimeRecordDb != null)
            {
                this._trackTimeRecordRepository.Delete(trackTimeRecordDb);
            }
            this._trackTimeRecordRepository.Insert(trackTimeRecord);
            this._unitOfWork.SaveChanges();


        }

    }
}
