/*
 * A reminder tied to one scheduler event, with a reminder type, a minutes value, a sent flag and
 * an optional UTC reminder time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CalendarSchedulerEventReminder : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public CalendarSchedulerEventReminderTypeEnum Type { get; set; }

        /// <summary>
        /// A plain int with no range or sign constraint in this class.
        /// </summary>
        public int Minutes { get; set; }

        [ForeignKey(nameof(CalendarSchedulerEvent))]
        public int CalendarSchedulerEventId { get; set; }

        public virtual CalendarSchedulerEvent CalendarSchedulerEvent { get; set; }

        /// <summary>
        /// WasSent and ReminderDateUtc are separate columns that this class does not keep in step.
        /// </summary>
        public bool WasSent { get; set; }

        public DateTime? ReminderDateUtc { get; set; }
    }
}
