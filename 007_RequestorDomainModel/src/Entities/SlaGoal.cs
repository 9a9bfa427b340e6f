using Requestor.Domain.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One goal of an SLA. The composite key (SlaId, Index) makes Index unique only within its SLA,
    /// not across all SLAs.
    /// </summary>
    public class SlaGoal : EntityBase
    {
        /// <summary>
        /// ID записи в таблице.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(Sla))]
        public int SlaId { get; set; }

        /// <summary>
        /// Навигационные свойства EF.
        /// </summary>
        public virtual Sla Sla { get; set; }

        /// <summary>
        /// Уникальный ID цели в рамках одного Sla.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public int Index { get; set; }

        /// <summary>
        /// ID календаря, по которму считается SLA.
        /// </summary>
        [ForeignKey(nameof(Calendar))]
        public int CalendarId { get; set; }

        /// <summary>
        /// Навигационные свойства EF.
        /// </summary>
        public virtual Calendar Calendar { get; set; }

        /// <summary>
        /// Время в секундах, отведенное на данную цель.
        /// </summary>
        public long? TimeOutInSeconds { get; set; }

        /// <summary>
        /// Not mapped. Null stays null. Other values are stored as whole seconds with any fraction
        /// dropped.
        /// </summary>
        [NotMapped]
        public TimeSpan? TimeOut
        {
            get => TimeOutInSeconds.HasValue
                ? (TimeSpan?)TimeSpan.FromSeconds(TimeOutInSeconds.Value)
                : null;
            set => TimeOutInSeconds = value.HasValue
                ? (long?)value.Value.TotalSeconds
                : null;
        }

        /// <summary>
        /// Все оставшиеся заявки с этим Sla.
        /// </summary>
        public bool AllRemainingIssues { get; set; }

        /// <summary>
        /// Отослать сообщение о нарушении SLA.
        /// </summary>
        public bool SendEmail { get; set; }

        #region Navigation Properties
        /// <summary>
        /// Conditions refer back to this goal through the pair (SlaId, Index).
        /// </summary>
        public virtual ICollection<SlaGoalCondition> SlaGoalConditions { get; set; }
        #endregion
    }
}
