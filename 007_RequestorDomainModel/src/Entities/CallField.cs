/*
 * Defines a custom field shown for calls: its type, order, title, hint, description, and flags for
 * visibility, required input and a please-select placeholder. It also links to its choice items,
 * the values stored per call session, and the grid columns that show it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CallField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a field can exist with no type set.
        /// </summary>
        public CustomFieldTypeEnum? CustomFieldType { get; set; }

        public int Index { get; set; }

        [MaxLength(256)]
        public string CustomFieldTitle { get; set; }

        public bool DoNotShow { get; set; }

        public bool Required { get; set; }

        public string Description { get; set; }

        [MaxLength(256)]
        public string HintText { get; set; }

        public bool PleaseSelect { get; set; }

        public virtual ICollection<CallFieldItem> CallFieldItems { get; set; }

        public virtual ICollection<CallFieldData> CallFieldData { get; set; }

        public virtual ICollection<CallGridColumn> CallGridColumns { get; set; }
    }
}
