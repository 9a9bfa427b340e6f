/*
 * A selectable choice for one call field, with a required title of up to 255 characters, an
 * ordering index, and the stored values that chose it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CallFieldItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(255)]
        public string Title { get; set; }

        public int Index { get; set; }

        [ForeignKey(nameof(CallField))]
        public int CallFieldId { get; set; }

        public virtual CallField CallField { get; set; }

        public virtual ICollection<CallFieldData> CallFieldData { get; set; }
    }
}
