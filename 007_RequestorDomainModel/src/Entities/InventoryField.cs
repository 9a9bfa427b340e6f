/*
 * Inventory field definition with selectable option items, stored values on configuration items,
 * and category attachments through join rows.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryField : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Uses the same enum as InventoryCategory.CategoryType, while Type holds a separate
        /// InventoryFieldTypeEnum value.
        /// </summary>
        public InventoryCategoryAndFieldTypeEnum FieldType { get; set; }
        public InventoryFieldTypeEnum Type { get; set; }
        public bool Shared { get; set; }
        public bool Required { get; set; }
        public virtual ICollection<InventoryFieldItem> Items { get; set; }
        public virtual ICollection<ConfigurationItemField> ConfigurationItems { get; set; }
        /// <summary>
        /// Holds InventoryCategoryRelationInventoryField join rows, one per category this field is
        /// attached to.
        /// </summary>
        public virtual ICollection<InventoryCategoryRelationInventoryField> Category { get; set; }
    }
}
