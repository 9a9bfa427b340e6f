/*
 * Sets up one call grid column for a user: what it shows, its position and whether it is visible,
 * optionally tied to a custom call field.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CallGridColumn : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public CallGridFieldTypeEnum FieldType { get; set; }

        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Nullable, so a column can exist without a call field behind it.
        /// </summary>
        [ForeignKey(nameof(CallField))]
        public int? CallFieldId { get; set; }

        public virtual CallField CallField { get; set; }

        public int Index { get; set; }

        public bool Show { get; set; }
    }
}
