/*
 * Stores the value of one user field for one user. The key of field and user key allows a single
 * row per pair.
 */
using Requestor.Domain.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Fixes the table name instead of leaving it to naming conventions.
    /// </summary>
    [Table("UserFieldData")]
    public class UserFieldData : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("UserField")]
        public int UserFieldId { get; set; }

        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [ForeignKey("User")]
        [MaxLength(184)]
        public string UserId { get; set; }

        /// <summary>
        /// Each kind of value has its own nullable column, and this class does not limit a row to
        /// just one of them.
        /// </summary>
        public string TextBoxValue { get; set; }

        public double? DoubleValue { get; set; }

        public long? LongValue { get; set; }

        public bool? CheckBoxValue { get; set; }

        public System.DateTime? DateValue { get; set; }

        [ForeignKey("UserFieldItem")]
        public int? UserFieldItemId { get; set; }

        public virtual UserFieldItem UserFieldItem { get; set; }

        public virtual UserField UserField { get; set; }

        public virtual User User { get; set; }
    }
}
