/*
 * Declares the time tracking operations: reading, adding, editing and deleting time records, a
 * shared filter for selecting records by rights, bulk setters for records, importing records, and
 * a per-user stopwatch. Most bulk members repeat the same filter parameter list as
 * TrackTimeRecordsWhereRight, so a change to that list has to be made in every one of them. The
 * stopwatch members are all keyed by a user provider key.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ITrackTimeRecordService
    {
        IQueryable<TrackTimeRecord> AllTimeTrackRecords();

        List<TrackTimeRecord> GetTrackTimeRecords(int ticketId);

        /// <summary>
        /// Returns a list rather than a single record, because the splitByDays flag lets one input
        /// record produce several records.
        /// </summary>
        List<TrackTimeRecord> AddTrackTimeRecord(TrackTimeRecord trackTimeRecord, string loggedUserProviderKey, bool splitByDays);

        /// <summary>
        /// Takes the same splitByDays flag as AddTrackTimeRecord and also returns a list, so an
        /// edit can yield more than one record.
        /// </summary>
        List<TrackTimeRecord> EditTrackTimeRecord(TrackTimeRecord trackTimeRecord, string loggedUserProviderKey, bool splitByDays);

        TrackTimeRecord GetTrackTimeRecord(int trackTimeRecordId);

        /// <summary>
        /// Takes the logged user's provider key as well as the record id, as AddTrackTimeRecord and
        /// EditTrackTimeRecord do.
        /// </summary>
        void DeleteTrackTimeRecord(int trackTimeRecordId, string loggedUserProviderKey);

        /// <summary>
        /// Takes the logged user's key together with the filter set (timespans as strings, optional
        /// ticket, group, activity and customer ids, invoice states, an optional approval flag and
        /// myTrackTimeRecords). The bulk members below pass the same set.
        /// </summary>
        IQueryable<TrackTimeRecord> TrackTimeRecordsWhereRight(string loggedUserProviderKey, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        /// <summary>
        /// Takes an explicit id list together with the full filter set; the useFilterParameters
        /// flag selects between the two sources.
        /// </summary>
        IQueryable<TrackTimeRecord> GetTrackTimeRecordsByIdsOrByFilter(string loggedUserProviderKey, List<int> trackTimeRecordIds, bool useFilterParameters, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        /// <summary>
        /// Declares the first bulk setter; the value to write comes first, then an id list, a
        /// selectAll flag and the shared filter set.
        /// </summary>
        void SetTrackTimeRecordsGroup(string loggedUserProviderKey, int? groupIdForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        /// <summary>
        /// Writes an invoice state together with an invoice number and an optional invoice date in
        /// one call.
        /// </summary>
        void SetTrackTimeRecordsInvoiceState(string loggedUserProviderKey, InvoiceStateEnum invoiceStateForSet, string invoiceNumberForSet, DateTime? invoiceDateForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        void SetTrackTimeRecordsOperator(string loggedUserProviderKey, string operatorForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        void SetTrackTimeRecordsCustomer(string loggedUserProviderKey, int? customerForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        void SetTrackTimeRecordsApproval(string loggedUserProviderKey, bool approvalForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        /// <summary>
        /// Unlike the other setters, takes a non-nullable activity id, and its invoice state list
        /// is named invoices.
        /// </summary>
        void SetTrackTimeRecordsActivity(string loggedUserProviderKey, int activityForSet, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoices, bool? approved, bool myTrackTimeRecords);

        /// <summary>
        /// Takes the same selection inputs as the setters, but returns activity types instead of
        /// writing a value.
        /// </summary>
        List<ActivityTypeEnum> GetActivityTypesForTrackTimerRecords(string loggedUserProviderKey, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoices, bool? approved, bool myTrackTimeRecords);

        /// <summary>
        /// Takes the same selection inputs and returns a list of int ids.
        /// </summary>
        List<int> CheckTrackTimeRecordIdsForWhereRights(string loggedUserProviderKey, List<int> ids, bool selectAll, string invoiceTimespan, string timespan, int? ticketId, int? groupId, string userProviderKeys, int? activityId, int? customerId, List<InvoiceStateEnum> invoiceStates, bool? approved, bool myTrackTimeRecords);

        /// <summary>
        /// Unlike AddTrackTimeRecord, takes the user key, the user's full name and a UTC creation
        /// time explicitly, and returns nothing.
        /// </summary>
        void ImportTrackTimeRecord(int ticketId, TimeSpan duration, string description, string userProviderKey, string userFullName, DateTime createdUTC);

        StopWatch GetStopWatch(string userProviderKey);

        void ResetStopWatch(string userProviderKey);

        StopWatch RunStopWatch(string userProviderKey);

        StopWatch PauseStopWatch(string userProviderKey);

        /// <summary>
        /// Takes a user key and a whole number of seconds, and returns the resulting StopWatch like
        /// RunStopWatch and PauseStopWatch do.
        /// </summary>
        StopWatch SetSeconds(string userProviderKey, int seconds);

        /// <summary>
        /// Returns a TrackTimeRecord built for the user's stopwatch.
        /// SaveTrackTimeRecordForStopWatch takes such a record back with the same user key.
        /// </summary>
        TrackTimeRecord GetTrackTimeRecordForStopWatch(string userProviderKey);

        void SaveTrackTimeRecordForStopWatch(TrackTimeRecord trackTimeRecord, string userProviderKey);
    }
}
