/*
 * Join entity that attaches an inventory field to an inventory category and records its position
 * there.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryCategoryRelationInventoryField : EntityBase
    {
        /// <summary>
        /// Composite key of category and field, so a field can be attached to a given category only
        /// once.
        /// </summary>
        [Key, Column(Order = 0)]
        [ForeignKey("Category")]
        public int InventoryCategoryId { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("Field")]
        public int InventoryFieldId { get; set; }

        /// <summary>
        /// Stored per pair, so one field can sit at different positions in different categories.
        /// </summary>
        public int Index { get; set; }

        public virtual InventoryField Field { get; set; }
        public virtual InventoryCategory Category { get; set; }
    }
}
