/*
 * Entity Framework entity for one cell of a per-user column grid. The cell is keyed by a user
 * provider key plus a row and column position. The four nullable foreign keys let a cell point at
 * a custom field, a form field, an SLA, a priority, or nothing at all.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CustomColumn : EntityBase
    {
        /// <summary>
        /// Key column orders 0, 1 and 2 form the primary key (UserProviderKey, RowIndex,
        /// ColumnIndex), so each user holds at most one cell per row/column pair. The byte type
        /// keeps both indexes within 0–255.
        /// </summary>
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)] // working with email addresses
        public string UserProviderKey { get; set; }

        [Key]
        [Column(Order = 1)]
        public byte RowIndex { get; set; }

        [Key]
        [Column(Order = 2)]
        public byte ColumnIndex { get; set; }

        public ColumnFieldEnum ColumnFieldType { get; set; }

        [ForeignKey("CustomField")]
        public int? CustomFieldId { get; set; }
        public virtual CustomField CustomField { get; set; }

        [ForeignKey("CustomFormField")]
        public int? CustomFormFieldId { get; set; }
        public virtual CustomFormField CustomFormField { get; set; }

        [ForeignKey("Sla")]
        public int? SlaId { get; set; }
        public virtual Sla Sla { get; set; }

        [ForeignKey("Priority")]
        public int? PriorityId { get; set; }
        public virtual Priority Priority { get; set; }

        [MaxLength(256)]
        public string GroupByTitle { get; set; }

    }
}
