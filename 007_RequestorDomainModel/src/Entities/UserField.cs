/*
 * Configures one user field: its field type, an optional custom field type, order, visibility
 * flags for the profile and the two registration forms, and validation settings. It also holds
 * related data, items and display box fields.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class UserField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public UserFieldTypeEnum FieldType { get; set; }
        /// <summary>
        /// This is nullable; a null value means no custom field type is set.
        /// </summary>
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public int Index { get; set; }
        [MaxLength(256)]
        public string CustomFieldTitle { get; set; }
        public bool Show { get; set; }
        public bool ShowInRegistrationForm { get; set; }
        public bool ShowInPublicRegistrationForm { get; set; }
        /// <summary>
        /// Required and IsUnique are stored settings only; this class checks neither of them.
        /// </summary>
        public bool Required { get; set; }
        public bool IsUnique { get; set; }
        public string Description { get; set; }
        [MaxLength(256)]
        public string HintText { get; set; }
        public bool PleaseSelect { get; set; }
        /// <summary>
        /// MinLength and MaxLength are nullable, so a null leaves that bound unset, and nothing
        /// here checks that MinLength is at most MaxLength.
        /// </summary>
        public int? MinLength { get; set; }
        public int? MaxLength { get; set; }
        /// <summary>
        /// Domain and ADProperty are unbounded strings with no format enforced here.
        /// </summary>
        public string Domain { get; set; }
        public string ADProperty { get; set; }

        public virtual ICollection<UserFieldData> UserFieldData { get; set; }
        public virtual ICollection<UserFieldItem> UserFieldItems { get; set; }
        public virtual ICollection<UserDisplayFormField> SubmitterBoxFields { get; set; }
        public virtual ICollection<CallUserBoxField> CallUserBoxFields { get; set; }
    }
}
