/*
 * Stores one computed statistic record: its type, an optional ticket, a copy of the user's key and
 * name fields, an optional duration and time, and the moment the record was computed.
 */
using Requestor.Domain.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Statistics : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Определяет тип статистики
        /// </summary>
        public StatisticsTypeEnum StatisticsType { get; set; }

        /// <summary>
        /// Id Заявки учавствующей в учёте статистики
        /// </summary>
        [ForeignKey(nameof(Ticket))]
        public int? TicketId { get; set; }

        public virtual Ticket Ticket { get; set; }

        // Информация о пользователе
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        [Index]
        public string UserProviderKey { get; set; }

        [MaxLength(64)]
        public string UserFullName { get; set; }

        [MaxLength(20)]
        public string FirstName { get; set; }

        [MaxLength(20)]
        public string LastName { get; set; }

        [MaxLength(20)]
        public string MiddleName { get; set; }

        /// <summary>
        /// Stores the duration as raw ticks, so TimeSpan round-trips without loss; for example, 1.5
        /// seconds is 15,000,000 ticks.
        /// </summary>
        public long? TimeSpanTicks { get; set; }

        /// <summary>
        /// Not stored. It is null whenever TimeSpanTicks is null, and setting it to null clears
        /// TimeSpanTicks.
        /// </summary>
        [NotMapped]
        public TimeSpan? TimeSpan
        {
            get => TimeSpanTicks.HasValue
                ? (TimeSpan?)new TimeSpan(TimeSpanTicks.Value) 
                : null;
            set => TimeSpanTicks = value.HasValue 
                ? (long?)value.Value.Ticks 
                : null;
        }

        /// <summary>
        /// Optional, unlike ComputedUtc, which every record must have.
        /// </summary>
        public DateTime? DateTimeUTC { get; set; }

        /// <summary>
        /// Время WhenComputed
        /// </summary>
        public DateTime ComputedUtc { get; set; }
    }
}
