/*
 * A join entity that links a user provider key to a calendar scheduler, and the composite key
 * allows each user-scheduler pair only once. Unlike the entities around it, it does not derive
 * from EntityBase.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CalendarSchedulerUser
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(CalendarScheduler))]
        public int CalendarSchedulerId { get; set; }

        public virtual CalendarScheduler CalendarScheduler { get; set; }
    }
}
