/*
 * Lists one email address under a notification email filter. The filter id and the address form
 * the key, so an address appears at most once per filter.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class NotificationEmailFilterEmail : EntityBase
    {
        [ForeignKey(nameof(NotificationEmailFilter))]
        [Key]
        [Column(Order = 0)]
        public int NotificationEmailFilterId { get; set; }
        /// <summary>
        /// Because it is part of the key, Email cannot be null, and two addresses that differ only
        /// in case depend on the database collation.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public string Email { get; set; }

        public virtual NotificationEmailFilter NotificationEmailFilter { get; set; }
    }
}
