/*
 * Describes one field of the customer form as a mapped entity: its kind, an Index, a title,
 * visibility and validation settings, and the collections of rows in other tables that point at
 * it. The class only holds data. Settings such as Required, IsUnique or the length bounds take
 * effect only in code that reads them.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class CustomerField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public CustomerFieldTypeEnum FieldType { get; set; }

        /// <summary>
        /// Nullable, so a row can leave it unset, and the class does not tie it to any particular
        /// FieldType value.
        /// </summary>
        public CustomFieldTypeEnum? CustomFieldType { get; set; }

        public int Index { get; set; }

        [MaxLength(256)]
        public string CustomFieldTitle { get; set; }

        public bool DoNotShow { get; set; }

        public bool Required { get; set; }

        public bool IsUnique { get; set; }

        public string Description { get; set; }

        [MaxLength(256)]
        public string HintText { get; set; }

        public bool PleaseSelect { get; set; }

        /// <summary>
        /// Both length bounds are nullable, and null leaves that bound unset.
        /// </summary>
        public int? MinLength { get; set; }

        public int? MaxLength { get; set; }

        public virtual ICollection<CustomerFieldData> CustomerFieldData { get; set; }

        public virtual ICollection<CustomerFieldItem> CustomerFieldItems { get; set; }

        public virtual ICollection<CustomerGridColumn> CustomerGridColumns { get; set; }

        public virtual ICollection<UserSimpleRoleDisplayFormField> UserSimpleRoleDisplayFormFields { get; set; }

        public virtual ICollection<CallUserBoxField> CallUserBoxFields { get; set; }

        public virtual ICollection<TicketCondition> TicketConditions { get; set; }
    }
}
