/*
 * Entity Framework entities for custom ticket fields. CustomField defines a field and owns its
 * selectable CustomFieldItem rows. CustomFieldInTicket stores one field's value on one ticket,
 * spread across nullable typed columns, with an optional link to a selected item.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CustomField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string OperatorTitle { get; set; }

        public bool OperatorRequired { get; set; }

        public bool EndUserVisible { get; set; }

        [MaxLength(256)]
        public string EndUserTitle { get; set; }

        public int Order { get; set; }

        public bool EndUserEditable { get; set; }
        public string EndUserDescription { get; set; }

        public bool EndUserRequired { get; set; }

        public bool System { get; set; }

        [MaxLength(256)]
        public string RegularExpression { get; set; }

        public bool AddPleaseSelectItem { get; set; }

        public bool Active { get; set; }

        public bool PriorityUse5Options { get; set; }

        public virtual ICollection<CustomFieldItem> CustomFieldItems { get; set; }

        /// <summary>
        /// The enum is a view over CustomFieldTypeValue, which holds the number. The cast is not
        /// range-checked, so a stored 99 reads back as (CustomFieldTypeEnum)99 rather than failing.
        /// </summary>
        public CustomFieldTypeEnum CustomFieldType
        {
            get { return (CustomFieldTypeEnum)CustomFieldTypeValue; }
            set { CustomFieldTypeValue = (int)value; }
        }

        public int CustomFieldTypeValue { get; set; }
    }

    /// <summary>
    /// Maps to the CustomFieldsInTickets table. The key (CustomFieldId, TicketId) allows one value
    /// row per field per ticket. The text, decimal, integer, checkbox, date and selected-item
    /// columns are all nullable, so one row shape can hold any kind of value.
    /// </summary>
    [Table("CustomFieldsInTickets")]
    public class CustomFieldInTicket : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("CustomField")]
        public int CustomFieldId { get; set; }
        [Key]
        [Column(Order = 1)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        public string TextBoxValue { get; set; }

        public double? DecimalValue { get; set; }

        public long? IntegerValue { get; set; }

        public bool? CheckBoxValue { get; set; }

        public System.DateTime? DateValue { get; set; }

        /// <summary>
        /// SelectedCustomFieldItemId is nullable, so a row need not reference an item.
        /// </summary>
        [ForeignKey("SelectedCustomFieldItem")]
        public int? SelectedCustomFieldItemId { get; set; }


        #region NavigationProperties

        public virtual CustomField CustomField { get; set; }

        public virtual Ticket Ticket { get; set; }

        public virtual CustomFieldItem SelectedCustomFieldItem { get; set; }
        #endregion
    }

    /// <summary>
    /// A selectable option belonging to one CustomField through a required key. Text is capped at
    /// 256 characters and Tag at 10.
    /// </summary>
    public class CustomFieldItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("CustomField")]

        public int CustomFieldId { get; set; }

        public virtual CustomField CustomField { get; set; }

        [MaxLength(256)]
        public string Text { get; set; }

        [MaxLength(10)]
        public string Tag { get; set; }

        public int Order { get; set; }
    }
}
