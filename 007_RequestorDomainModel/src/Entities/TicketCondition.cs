/*
 * Forms a tree of ticket conditions. Each node can point to a parent, with null marking a root,
 * and lists its children and its values. A node names a field and an operator through two enums
 * and can refer to several related records. The class is abstract, so every stored node is of a
 * derived type.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public abstract class TicketCondition : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("ParentTicketCondition")]
        public int? ParentTicketConditionId { get; set; }

        public int Index { get; set; }

        public bool IsAND { get; set; }

        /// <summary>
        /// These five references are all nullable and independent of one another, and the class
        /// does not require exactly one of them to be set.
        /// </summary>
        [ForeignKey("CustomFormField")]
        public int? CustomFormFieldId { get; set; }

        public virtual CustomFormField CustomFormField { get; set; }

        [ForeignKey("CustomerField")]
        public int? CustomerFieldId { get; set; }

        public virtual CustomerField CustomerField { get; set; }

        [ForeignKey("Category")]
        public int? CategoryId { get; set; }

        public virtual Category Category { get; set; }

        [ForeignKey("Portal")]
        public int? PortalId { get; set; }

        public virtual Portal Portal { get; set; }

        [ForeignKey("Priority")]
        public int? PriorityId { get; set; }

        public virtual Priority Priority { get; set; }

        public TicketConditionOperatorEnum ConditionOperator { get; set; }

        public TicketConditionFieldEnum ConditionField { get; set; }

        public virtual TicketCondition ParentTicketCondition { get; set; }

        public virtual ICollection<TicketCondition> Children { get; set; }

        public virtual ICollection<TicketConditionValue> TicketConditionValues { get; set; }
    }
}
