/*
 * Defines the data holders used by exports: one for a ticket's detail, one for a time-tracking
 * record and one for the filter that selects time-tracking records. They are plain property bags
 * with no behaviour, except for the filter. The filter's AnyFilterWasSet reports whether any of
 * its narrowing criteria has been given a value.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Users;

namespace Requestor.Application.Core.Export {
    /// <summary>
    /// Holds a ticket's data as it will be exported. The date and deadline values (the *Formate
    /// properties) are kept as strings rather than dates.
    /// </summary>
    public class ExportTicketDetail {
        public string                            Id                     { get; set; }
        public MembershipUserR                   User                   { get; set; }
        public string                            Type                   { get; set; }
        public string                            CreateDateTimeFormate  { get; set; }
        /// <summary>
        /// Read together with DeadlineTimeFormate to decide whether a deadline is shown.
        /// </summary>
        public bool                              DeadlineShow           { get; set; }
        public string                            DeadlineTimeFormate    { get; set; }
        public string                            SolverName             { get; set; }
        public string                            SubmitterFullName      { get; set; }
        public string                            MarkedAsSolverdFormate { get; set; }
        public IEnumerable<string>               Managers               { get; set; }
        public string                            Subject                { get; set; }
        public IList<TicketViewResultMessage>    Messages               { get; set; }
        public List<CustomFormFieldsAndData> CustomFormFieldsAndData { get; set; }
    }

    /// <summary>
    /// Holds one time-tracking record for export. The customer, assignee and group are carried both
    /// as keys (CustomerId, AssignedToUserProviderKey, GroupId) and as display names.
    /// </summary>
    public class ExportTrackTimeRecord {
        public string                     Description          { get; set; }
        /// <summary>
        /// Nullable, so a record can have no duration.
        /// </summary>
        public long?                      DurationInSeconds    { get; set; }
        public double                     Price                { get; set; }
        public CurrencyEnum               Currency             { get; set; }
        public string                     UnitLabel            { get; set; }
        public ActivityUnitEnum?          Unit                 { get; set; }
        public ActivityTypeEnum           ActivityType         { get; set; }
        public double?                    Count                { get; set; }
        public int?                       CustomerId           { get; set; }
        public int?                       TicketId             { get; set; }
        public string                     AssignedToUserProviderKey { get; set; }
        public System.DateTime            CreatedUtc           { get; set; }
        public int?                       GroupId              { get; set; }
        public string                     CustomerName         { get; set; }
        public string                     AssignedToUserFullName    { get; set; }
        public string                     GroupName            { get; set; }
        public Ticket                     Ticket               { get; set; }
        public double                     TotalPrice           { get; set; }
    }

    /// <summary>
    /// Criteria for selecting time-tracking records to export. Timespan, InvoiceTimespan,
    /// UserProviderKeys and GroupBy are kept as raw strings.
    /// </summary>
    public class ExportTrackTimeRecordsFilter {
        public List<int>              SelectedIds         { get; set; }
        public string                 Timespan            { get; set; }
        public string                 InvoiceTimespan     { get; set; }
        public int?                   TicketId            { get; set; }
        public string                 UserProviderKeys    { get; set; }
        public int?                   GroupId             { get; set; }
        public int?                   ActivityId          { get; set; }
        public int?                   CustomerId          { get; set; }
        public List<InvoiceStateEnum> Invoices            { get; set; }
        public bool?                  Approved            { get; set; }
        public bool                   MyTrackTimeRecords  { get; set; }
        public string                 GroupBy             { get; set; }

        /// <summary>
        /// Returns true when at least one of eight criteria is set. A string counts when it is
        /// non-empty, a nullable counts when it has a value, and Invoices counts when it has at
        /// least one element. For example, Approved = false counts as set, while an empty Invoices
        /// list does not. SelectedIds, GroupId, MyTrackTimeRecords and GroupBy never affect the
        /// result.
        /// </summary>
        public bool AnyFilterWasSet() {
            return !(string.IsNullOrEmpty(InvoiceTimespan)
                   && string.IsNullOrEmpty(Timespan)
                   && !ActivityId.HasValue
                   && !Approved.HasValue
                   && !CustomerId.HasValue
                   && !TicketId.HasValue
                   && (Invoices == null || !Invoices.Any())
                   && string.IsNullOrEmpty(UserProviderKeys));
        }
    }
}
