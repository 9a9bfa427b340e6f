/*
 * Gives each user at most one call dashboard. The user's provider key is both the primary key and
 * the foreign key to User, and the dashboard owns its list of items.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CallDashboard : EntityBase
    {
        [Key]
        [ForeignKey(nameof(User))]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserId { get; set; }

        public virtual User User { get; set; }

        public virtual ICollection<CallDashboardItem> CallDashboardItems { get; set; }
    }
}
