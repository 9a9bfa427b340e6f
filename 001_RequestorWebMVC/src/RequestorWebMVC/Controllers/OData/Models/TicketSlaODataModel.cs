using Requestor.Domain.Model.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace RequestorWebMVC.Controllers.OData.Models
{
    /// <summary>
    /// A single instance of service level indicators for a specific ticket.
    /// </summary>
    public class TicketSlaODataModel
    {
        /// <summary>
        /// The ticket to which the SLA levels apply.
        /// </summary>
        [Key]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        /// <summary>
        /// TicketId and SlaId together form the key. HistoryIndex is not part of it, so the model
        /// expects one row per ticket and SLA pair.
        /// </summary>
        public virtual TicketODataModel Ticket { get; set; }

        /// <summary>
        /// The SLA to which the service levels apply.
        /// </summary>
        [Key]
        [ForeignKey("Sla")]
        public int SlaId { get; set; }
        public virtual SlaODataModel Sla { get; set; }

        /// <summary>
        /// The counter which tracks repeat insertions and removals of sla's
        /// </summary>
        public int HistoryIndex { get; set; }

        /// <summary>
        /// Whether the SLA counts down over time.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// The time in UTC at which the SLA's were placed on the ticket.
        /// </summary>
        public DateTime StartUtc { get; set; }

        /// <summary>
        /// The amount of time before the SLA's break.
        /// </summary>
        public long? TimeLeftInMinutes { get; set; }

        /// <summary>
        /// The time in UTC on which the SLA should end.
        /// </summary>
        public DateTime? EndUtc { get; set; }
        /// <summary>
        /// The total amount of time before the target SLA breach.
        /// </summary>
        public long? SlaGoalTimeOutInMinutes { get; set; }

        /// <summary>
        /// Assign values from Ticket Sla Instance
        /// </summary>
        /// <returns></returns>
        public static System.Func<TicketSla, TicketSlaODataModel> ODataSelector()
        {
            // Both minute values use integer division by 60, which truncates toward zero: 150
            // seconds gives 2, 59 gives 0 and -90 gives -1. A null seconds value gives null
            // minutes. TimeLeftInMinutes comes from the last computed figure and is not
            // recalculated here.
            return x => new TicketSlaODataModel
            {
                TicketId=x.TicketId,
                SlaId=x.SlaId,
                HistoryIndex =x.HistoryIndex,
                Active=x.Active,
                StartUtc =x.StartUtc,
                TimeLeftInMinutes = x.LastComputedTimeLeftInSeconds/60,
                EndUtc = x.EndUtc,
                SlaGoalTimeOutInMinutes = x.SlaGoalTimeOutInSeconds/60

            };
        }
    }
}
