/*
 * Records whether one user has a given scheduler calendar selected, keyed on calendar id plus user
 * provider key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CalendarSchedulerSelection : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(Calendar))]
        public int CalendarId { get; set; }

        public virtual CalendarScheduler Calendar { get; set; }

        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// A row can exist with Selected false, so a missing row and false are different states.
        /// </summary>
        public bool Selected { get; set; }
    }
}
