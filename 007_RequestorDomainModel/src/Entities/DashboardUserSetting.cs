/*
 * Keeps one user's setting for one dashboard, keyed by user key and dashboard id so each pair has
 * a single row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class DashboardUserSetting : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(Dashboard))]
        public int DashboardId { get; set; }
        public virtual Dashboard Dashboard { get; set; }
        /// <summary>
        /// This is a plain flag stored per user and dashboard pair; it defaults to false for a new
        /// row.
        /// </summary>
        public bool IsFavorite { get; set; }
    }
}
