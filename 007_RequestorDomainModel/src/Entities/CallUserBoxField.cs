/*
 * One ordered field in a call's user box. Type picks the display field, with an optional
 * role-specific subtype and optional links to a user field or customer field.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CallUserBoxField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public int Index { get; set; }

        public UserDisplayFormFieldEnum Type { get; set; }

        public UserSimpleRoleDisplayFormFieldTypeEnum? UserSimpleRoleSpecificType { get; set; }

        /// <summary>
        /// Both foreign keys are nullable, and this class does not require that exactly one of them
        /// is set.
        /// </summary>
        [ForeignKey(nameof(UserField))]
        public int? UserFieldId { get; set; }

        public virtual UserField UserField { get; set; }

        [ForeignKey(nameof(CustomerField))]
        public int? CustomerFieldId { get; set; }

        public virtual CustomerField CustomerField { get; set; }
    }
}
