using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One escalation step of an SLA, ordered by Index. Its action runs when the counted time
    /// reaches TimeOut.
    /// </summary>
    public class SlaEscalation : EntityBase
    {
        /// <summary>
        /// ID записи в таблице.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Id { get; set; }

        /// <summary>
        /// ID Sla, к которой относится данная эскалация.
        /// </summary>
        [ForeignKey(nameof(Sla))]
        public int SlaId { get; set; }

        /// <summary>
        /// Навигационные свойства EF.
        /// </summary>
        public virtual Sla Sla { get; set; }

        /// <summary>
        /// Порядковый номер эскалации в данном Sla.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Время, при расчете которого выполнится действие, присвоенное данной эскалации.
        /// </summary>
        public long TimeOutInSeconds { get; set; }

        /// <summary>
        /// Not mapped. Converts to and from TimeOutInSeconds, which is required, so 0 seconds
        /// stands for a zero timeout.
        /// </summary>
        [NotMapped]
        public TimeSpan TimeOut
        {
            get => TimeSpan.FromSeconds(TimeOutInSeconds);
            // Fractions of a second are dropped, so 2.9 seconds is stored as 2.
            set => TimeOutInSeconds = (long)value.TotalSeconds;
        }
        
        public bool EscalateTicketSolver { get; set; }

        public bool EscalateTicketManager { get; set; }

        #region Navigation Properties

        /// <summary>
        /// Named users to notify, in addition to the ticket's solver or manager when those flags
        /// are set.
        /// </summary>
        public virtual ICollection<SlaEscalationUser> SlaEscalationUsers { get; set; }

        public virtual ICollection<TicketSlaEscalation> TicketSlaEscalations { get; set; }
        #endregion
    }
}
