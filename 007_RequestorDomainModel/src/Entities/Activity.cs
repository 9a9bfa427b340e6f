/*
 * Entity describing an activity: display name and color, a type, an optional unit with its label,
 * an optional default duration in minutes, a default price in a currency, a default invoice state
 * and a disabled flag. SpecificPrices holds ActivitySpecificPrice rows that point back through
 * their ActivityId, and TrackTimeRecords links the time records.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class Activity : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)] // not IsUnicode(false), because obsolete entities could names containing Czech letters
        public string Name { get; set; }

        [Required]
        [MaxLength(32)]
        public string Color { get; set; }

        public ActivityTypeEnum Type { get; set; }

        public ActivityUnitEnum? Unit { get; set; }

        [MaxLength(256)]
        public string UnitLabel { get; set; }

        public long? DefaultTimeInMinutes { get; set; }

        public bool Default { get; set; }

        public double DefaultPrice { get; set; }

        public bool Disabled { get; set; }

        public InvoiceStateEnum DefaultInvoiceState { get; set; }

        public CurrencyEnum Currency { get; set; }

        public virtual ICollection<ActivitySpecificPrice> SpecificPrices { get; set; }

        public virtual ICollection<TrackTimeRecord> TrackTimeRecords { get; set; }
    }
}
