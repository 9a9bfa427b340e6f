namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a ConfigurationItemFileds Type
    /// </summary>
    public class ConfigurationItemField : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the ConfigurationItemFileds
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the InventoryField (InventoryTypeField)
        /// </summary>
        [ForeignKey(nameof(Field))]
        public int FieldId { get; set; }

        /// <summary>
        /// Gets or sets a string value
        /// </summary>
        public string ValueString { get; set; }

        /// <summary>
        /// Gets or sets a bool value
        /// </summary>
        public bool? ValueBool { get; set; }

        /// <summary>
        /// Gets or sets a int value
        /// </summary>
        public int? ValueInt { get; set; }

        /// <summary>
        /// Gets or sets a vendor id value
        /// </summary>
        public int? ValueVendorId { get; set; }

        /// <summary>
        /// Gets or sets a double value
        /// </summary>
        public double? ValueDouble { get; set; }

        /// <summary>
        /// Gets or sets a datetime value
        /// </summary>
        public DateTime? ValueDateTime { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the ConfigurationItem
        /// </summary>
        [ForeignKey(nameof(ConfigurationItem))]
        public int ConfigurationItemId { get; set; }
        #region navigation properties
        /// <summary>
        /// Gets or sets a field
        /// </summary>
        public virtual InventoryField Field { get; set; }

        /// <summary>
        /// Gets or sets a ConfigurationItem
        /// </summary>
        public virtual ConfigurationItem ConfigurationItem { get; set; }

        /// <summary>
        /// Gets or sets a list of fields items
        /// </summary>
        public virtual ICollection<ConfigurationItemFieldItem> FieldItems { get; set; }

        /// <summary>
        /// Gets or sets a list of attachments
        /// </summary>
        public virtual ICollection<ConfigurationItemAttachment> Attachments { get; set; }
        #endregion
    }
}
