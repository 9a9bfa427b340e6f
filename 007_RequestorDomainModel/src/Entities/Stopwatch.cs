/*
 * Keeps one stopwatch per user, keyed by the user's key, as elapsed seconds, a timestamp and a
 * state.
 */
using Requestor.Domain.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class StopWatch : EntityBase
    {
        [Key]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [ForeignKey("User")]
        public string UserId { get; set; }

        public virtual User User { get; set; }

        public int Seconds { get; set; }

        public DateTime WhenUtc { get; set; }

        public StopWatchStateEnum State { get; set; }

        /// <summary>
        /// Works back from Seconds. When State is Running it returns WhenUtc minus Seconds, so
        /// 10:00:00 minus 90 gives 09:58:30. In any other state it subtracts Seconds from the
        /// current UTC time instead.
        /// </summary>
        public DateTime CurrentFromUtc
        {
            get
            {
                if (this.State != StopWatchStateEnum.Running)
                {
                    return DateTime.UtcNow.AddSeconds(-this.Seconds);
                }

                return this.WhenUtc.AddSeconds(-this.Seconds);
            }
        }
    }
}
