/*
 * One option value of an inventory field, ordered by Index and referenced by configuration item
 * selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InventoryFieldItem : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public string Value { get; set; }
        public bool DefaultValueBoolean { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// Non-nullable, so every item must belong to exactly one InventoryField.
        /// </summary>
        [ForeignKey("FieldInformation")]
        public int FieldInformation_Id { get; set; }
        public virtual InventoryField FieldInformation { get; set; }
        public virtual ICollection<ConfigurationItemFieldItem> ConfigurationItems { get; set; }
    }
}
