/*
 * Holds the value one call field has in one call session, and the composite key allows one value
 * row per field per session.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("CallFieldData")]
    public class CallFieldData : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(CallField))]
        public int CallFieldId { get; set; }

        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [ForeignKey(nameof(CallSession))]
        [MaxLength(50)]
        public string CallSessionUniqueId { get; set; }

        /// <summary>
        /// Text, checkbox and chosen-item values each have their own nullable column, so a row can
        /// fill just the one its field uses and leave the others null.
        /// </summary>
        public string TextBoxValue { get; set; }

        public bool? CheckBoxValue { get; set; }

        [ForeignKey(nameof(CallFieldItem))]
        public int? CallFieldItemId { get; set; }

        public virtual CallFieldItem CallFieldItem { get; set; }

        public virtual CallField CallField { get; set; }

        public virtual CallSession CallSession { get; set; }
    }
}
