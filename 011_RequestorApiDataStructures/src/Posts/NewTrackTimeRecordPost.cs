/*
 * Describes a time-tracking record. It holds an activity; an optional ticket, customer and
 * project; timing as a nullable Duration and nullable UTC bounds; price with currency and invoice
 * state; and approval and split-by-days flags. EditTrackTimeRecordPost inherits all of it.
 */
using Requestor.Domain.Model.Enumerations;
using System;

namespace RequestorApiDataStructures.Posts
{
    public class NewTrackTimeRecordPost
    {
        public int ActivityId { get; set; }

        public int? TicketId { get; set; }

        /// <summary>
        /// Duration, FromUtc and UntilUtc are independent; nothing here keeps Duration equal to
        /// UntilUtc minus FromUtc.
        /// </summary>
        public TimeSpan? Duration { get; set; }

        public DateTime? FromUtc { get; set; }

        public DateTime? UntilUtc { get; set; }

        public DateTime? DateOfImplementationUtc { get; set; }

        public string Description { get; set; }

        public string AssignedToUserProviderKey { get; set; }
        public int? CustomerId { get; set; }

        public double Price { get; set; }

        public CurrencyEnum Currency { get; set; }

        public InvoiceStateEnum InvoiceState { get; set; }

        public int? ProjectId { get; set; }

        public double? Count { get; set; }

        public DateTime? InvoicedDate { get; set; }

        public string InvoiceNumber { get; set; }

        public bool Approved { get; set; }

        public bool SplitByDays { get; set; }
    }
}
