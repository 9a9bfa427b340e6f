/*
 * Inventory category entity arranged as a tree through a nullable parent reference, with ordered
 * field definitions attached through join rows, plus its configuration items and products.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryCategory : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        public string Description { get; set; }
        public InventoryCategoryAndFieldTypeEnum CategoryType { get; set; }
        /// <summary>
        /// Null marks a root category; a non-null value points at another row of this table, whose
        /// Children collection then lists this one.
        /// </summary>
        [ForeignKey("Parent")]
        public int? ParentId { get; set; }
        public virtual InventoryCategory Parent { get; set; }
        public virtual ICollection<InventoryCategory> Children { get; set; }
        public virtual ICollection<ConfigurationItem> Values { get; set; }
        public virtual ICollection<InventoryCategoryRelationInventoryField> Fields { get; set; }
        public virtual ICollection<InventoryProduct> Products { get; set; }
        /// <summary>
        /// Nothing in this class sets either timestamp.
        /// </summary>
        public DateTime LastUpdatedAtUTC { get; set; }
        public DateTime CreatedUTC { get; set; }
        public byte[] Image { get; set; }
    }
}
