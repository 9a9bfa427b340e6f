/*
 * Holds one customer's value for one custom customer field. The key is the field and customer
 * pair, so each customer has at most one row per field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// The explicit table name fixes it to CustomerFieldData instead of leaving it to EF naming
    /// conventions.
    /// </summary>
    [Table("CustomerFieldData")]
    public class CustomerFieldData : EntityBase
    {
        [Key()]
        [Column(Order = 0)]
        [ForeignKey(nameof(CustomerField))]
        public int CustomerFieldId { get; set; }
        [Key()]
        [Column(Order = 1)]
        [ForeignKey(nameof(Customer))]
        public int CustomerId { get; set; }
        /// <summary>
        /// The value columns, text, double, long, checkbox and date, all sit side by side and all
        /// accept null. Nothing here chooses which one is filled, so readers must use the field's
        /// type to pick the right column.
        /// </summary>
        public string TextBoxValue { get; set; }

        public double? DoubleValue { get; set; }
        public long? LongValue { get; set; }
        public bool? CheckBoxValue { get; set; }
        public DateTime? DateValue { get; set; }

        /// <summary>
        /// This is nullable, so a row may have no CustomerFieldItem attached.
        /// </summary>
        [ForeignKey(nameof(CustomerFieldItem))]
        public int? CustomerFieldItemId { get; set; }
        public virtual CustomerFieldItem CustomerFieldItem { get; set; }

        public virtual CustomerField CustomerField { get; set; }
        public virtual Customer Customer { get; set; }
    }
}
