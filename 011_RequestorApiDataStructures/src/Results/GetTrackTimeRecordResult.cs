/*
 * Describes one track-time record: who created it, who it is assigned to and who last updated it,
 * its activity, pricing in one currency, duration or time span, links to a customer, ticket and
 * project, and its approval and invoice state.
 */
using System;
using RequestorApiDataStructures.DataStructures;
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetTrackTimeRecord result
    /// </summary>
    public partial class GetTrackTimeRecordResult
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string AssignedToUserFullName { get; set; }
        public string AssignedToUserProviderKey { get; set; }
        public double? Count { get; set; }
        public string CreatedByUserFullName { get; set; }
        public string CreatedByUserProviderKey { get; set; }
        public DateTime CreatedUTC { get; set; }
        public CurrencyEnum Currency { get; set; }
        public double Price { get; set; }
        public int? CustomerId { get; set; }
        /// <summary>
        /// DurationInSeconds, FromUtc and UntilUtc are all nullable, so a record may carry a
        /// duration, a time range, both or neither.
        /// </summary>
        public long? DurationInSeconds { get; set; }
        public DateTime? FromUtc { get; set; }
        public DateTime? UntilUtc { get; set; }
        public InvoiceStateEnum InvoiceState { get; set; }
        public int? TicketId { get; set; }
        public int? TrackTimeProjectId { get; set; }
        public ActivityData Activity { get; set; }
        public string LastUpdatedByUserProviderKey { get; set; }
        public DateTime? LastUpdatedUtc { get; set; }
        public DateTime? DateOfImplementationUtc { get; set; }
        public string GeneralUnitLabel { get; set; }
        public ActivityUnitEnum? TimeUnit { get; set; }
        /// <summary>
        /// TotalPrice is stored alongside Price, and nothing in this type derives it from Price,
        /// Count or the duration.
        /// </summary>
        public double TotalPrice { get; set; }
        public bool Approved { get; set; }
        public string ApprovedChangedByUserProviderKey { get; set; }
        /// <summary>
        /// Non-nullable, unlike the dates around it, so it holds DateTime.MinValue if never
        /// assigned.
        /// </summary>
        public DateTime ApprovedChangedUtc { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string InvoiceNumber { get; set; }
    }

}
