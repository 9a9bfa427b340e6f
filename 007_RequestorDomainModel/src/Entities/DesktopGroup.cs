/*
 * Holds a named group of desktop items for one user key. Index orders the group among that user's
 * groups.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class DesktopGroup : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// This is Required, so every group must belong to a user key. The varchar length of 184
        /// matches user keys elsewhere.
        /// </summary>
        [Column(Order = 0, TypeName = "varchar")]
        [Required]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }
        public int Index { get; set; } //order
        [MaxLength(256)]
        public string Name { get; set; }
        public virtual ICollection<DesktopItem> Items { get; set; }
    }
}
