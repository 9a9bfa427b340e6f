/*
 * Stores the value that one product field has for one product item. The two-part key allows a
 * single row per field and item pair.
 */
using Requestor.Domain.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Fixes the table name instead of leaving it to naming conventions.
    /// </summary>
    [Table("ProductFieldData")]
    public class ProductFieldData : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("ProductField")]
        public int ProductFieldId { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("ProductItem")]
        public int ProductItemId { get; set; }

        /// <summary>
        /// Each kind of value has its own nullable column, and nothing in this class limits a row
        /// to just one of them.
        /// </summary>
        public string TextBoxValue { get; set; }

        public double? DoubleValue { get; set; }

        public long? LongValue { get; set; }

        public bool? CheckBoxValue { get; set; }

        public System.DateTime? DateValue { get; set; }

        [ForeignKey("ProductFieldItem")]
        public int? ProductFieldItemId { get; set; }

        public virtual ProductFieldItem ProductFieldItem { get; set; }

        public virtual ProductField ProductField { get; set; }

        public virtual ProductItem ProductItem { get; set; }
    }
}
