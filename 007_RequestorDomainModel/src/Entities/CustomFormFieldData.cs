/*
 * Stores the value a user entered for one custom form field, as an abstract entity mapped to the
 * CustomFormFieldsInData table. Each kind of value has its own nullable column. A selection is
 * kept either as a foreign key to one field item or as a set of item-data rows.
 */
using Requestor.Domain.Model.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("CustomFormFieldsInData")]
    public abstract class CustomFormFieldData : EntityBase
    {
        public CustomFormFieldData()
        {
            // Starts with an empty set, so items can be added to a new instance without a null
            // check.
            CustomFormFieldItemsData = new HashSet<CustomFormFieldItemData>();
        }

        [Key]
        public int Id { get; set; }

        [ForeignKey("CustomFormField")]
        public int CustomFormFieldId { get; set; }
        public virtual CustomFormField CustomFormField { get; set; }

        #region Value (string decimal)

        public string TextBoxValue { get; set; }
        public double? DecimalValue { get; set; }
        public long? IntegerValue { get; set; }
        public bool? CheckBoxValue { get; set; }
        public DateTime? DateValue { get; set; }

        [ForeignKey("SelectedCustomFormFieldItem")]
        public int? SelectedCustomFormFieldItemId { get; set; }
        public virtual CustomFormFieldItem SelectedCustomFormFieldItem { get; set; }

        public virtual ICollection<CustomFormFieldItemData> CustomFormFieldItemsData { get; set; }

        #endregion
    }
}
