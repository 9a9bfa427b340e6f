/*
 * Grants one dashboard to a user key. The user key and dashboard id together are the primary key,
 * so a user appears once per dashboard.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class DashboardUser : EntityBase
    {
        [Key()]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Column Order 1 puts the dashboard id after the user key in the composite key.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(Dashboard))]
        public int DashboardId { get; set; }

        public virtual Dashboard Dashboard { get; set; }
    }
}
