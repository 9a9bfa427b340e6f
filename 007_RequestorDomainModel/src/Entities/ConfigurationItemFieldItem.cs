namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a Type
    /// </summary>
    public class ConfigurationItemFieldItem : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the ConfigurationItemFieldItem
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a checkBox value
        /// </summary>
        public bool CheckBoxValue { get; set; }

        /// <summary>
        /// Gets or sets an inventory field item identifier
        /// </summary>
        [ForeignKey(nameof(Item))]
        public int ItemId { get; set; }

        /// <summary>
        /// Gets or sets a FieldItem
        /// </summary>
        public virtual InventoryFieldItem Item { get; set; }

        /// <summary>
        /// Gets or sets a configuration item field identifier
        /// </summary>
        [ForeignKey(nameof(Field))]
        public int FieldId { get; set; }

        /// <summary>
        /// Gets or sets a configuration item field
        /// </summary>
        public virtual ConfigurationItemField Field { get; set; }
    }

}
