/*
 * Impact entity with a position, required text and optional description, listing the configuration
 * items that reference it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryImpact : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public int Position { get; set; }
        [Required]
        public string Text { get; set; }
        public string Description { get; set; }
        public virtual ICollection<ConfigurationItem> Items { get; set; }
    }
}
