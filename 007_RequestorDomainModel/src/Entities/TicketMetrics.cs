/*
 * Stores one measured metric per ticket, keyed by ticket and metric kind, with a creation time and
 * an optional duration kept as whole seconds.
 */
using Requestor.Domain.Model.Attributes;
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TicketMetrics : EntityBase
    {
        [Key, ForeignKey("Ticket")]
        [Column(Order = 0)]
        public int TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        [Key]
        [Column(Order = 1)]
        public TicketMetricsEnum Metrics { get; set; }
        /// <summary>
        /// UTCTime
        /// </summary>
        public DateTime CreatedUtc { get; set; }

        public long? DurationInSeconds { get; set; }

        /// <summary>
        /// Not mapped; it converts to and from DurationInSeconds, so only the seconds column is
        /// stored.
        /// </summary>
        [NotMapped]
        public TimeSpan? Duration
        {
            get
            {
                if (DurationInSeconds.HasValue)
                    return TimeSpan.FromSeconds(DurationInSeconds.Value);
                else
                    return null;
            }
            set
            {
                // The cast drops fractions, so 90.7 seconds is stored as 90, and null clears the
                // column.
                DurationInSeconds = value.HasValue ? (long)value.Value.TotalSeconds : (long?)null;
            }
        }
    }
}
