namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a CustomFormFieldItemData Type
    /// </summary>
    [Table("CustomFormFieldItemsData")]
    public class CustomFormFieldItemData : EntityBase
    {
        /// <summary>
        /// Gets or sets a custom form item identifier
        /// </summary>
        [Key, Column(Order = 0), ForeignKey(nameof(CustomFormFieldItem))]
        public int CustomFormFieldItemId { get; set; }

        /// <summary>
        /// Gets or sets a custom form field identifier
        /// </summary>
        [Key, Column(Order = 1), ForeignKey(nameof(CustomFormField))]
        public int CustomFormFieldId { get; set; }

        /// <summary>
        /// Gets or sets a custom form data identifier
        /// </summary>
        [Key, Column(Order = 2), ForeignKey(nameof(CustomFormFieldData))]
        public int CustomFormFieldDataId { get; set; }

        /// <summary>
        /// Gets or sets a checkBox value
        /// </summary>
        public bool CheckBoxValue { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a custom form item
        /// </summary>
        public virtual CustomFormFieldItem CustomFormFieldItem { get; set; }

        /// <summary>
        /// Gets or sets a custom form field
        /// </summary>
        public virtual CustomFormField CustomFormField { get; set; }

        /// <summary>
        /// Gets or sets a custom form data
        /// </summary>
        public virtual CustomFormFieldData CustomFormFieldData { get; set; }

        #endregion

    }

}
