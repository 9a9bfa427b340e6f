/*
 * Abstract base for one entry of a user display form, holding an Index, an enum type and an
 * optional link to a UserField.
 */
using Requestor.Domain.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public abstract class UserDisplayFormField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public int Index { get; set; }

        public UserDisplayFormFieldEnum Type { get; set; }

        [ForeignKey("UserField")]
        public int? UserFieldId { get; set; }

        public virtual UserField UserField { get; set; }
    }
}
