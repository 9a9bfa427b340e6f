/*
 * Holds one item of a user field, with a required title of up to 255 characters, an Index, and the
 * user field values that point at it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class UserFieldItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(255)]
        public string Title { get; set; }

        public int Index { get; set; }

        [ForeignKey("UserField")]
        public int UserFieldId { get; set; }

        public virtual UserField UserField { get; set; }

        public virtual ICollection<UserFieldData> UserFieldData { get; set; }
    }
}
