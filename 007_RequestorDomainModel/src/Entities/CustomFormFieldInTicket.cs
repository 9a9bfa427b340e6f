/*
 * Holds one ticket's value for one custom form field, with one row per field and ticket. The value
 * sits in one of several nullable typed columns, and item choices go through a selected item or
 * through per-item rows.
 */
namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("CustomFormFieldsInTickets")]
    public class CustomFormFieldInTicket : EntityBase
    {
        /// <summary>
        /// The composite key is ordered with the field id first and the ticket id second.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey("CustomFormField")]
        public int CustomFormFieldId { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        public string TextBoxValue { get; set; }
        public double? DecimalValue { get; set; }
        public long? IntegerValue { get; set; }
        public bool? CheckBoxValue { get; set; }
        public DateTime? DateValue { get; set; }
        /// <summary>
        /// Stays null when no single item is selected.
        /// </summary>
        [ForeignKey("SelectedCustomFormFieldItem")]
        public int? SelectedCustomFormFieldItemId { get; set; }

        public virtual CustomFormField CustomFormField { get; set; }
        public virtual Ticket Ticket { get; set; }
        public virtual CustomFormFieldItem SelectedCustomFormFieldItem { get; set; }
        public virtual ICollection<CustomFormFieldItemInTicket> CustomFormFieldItemsInTicket { get; set; }
    }
}
