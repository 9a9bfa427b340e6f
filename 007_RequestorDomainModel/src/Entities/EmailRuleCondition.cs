/*
 * Stores one condition of an email rule as a node in a tree. Each condition belongs to a rule and
 * may sit under a parent condition, and it carries its own children and comparison values.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class EmailRuleCondition : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// IsAND and Index are plain stored values; how sibling conditions are combined and ordered
        /// is decided by the code that evaluates the tree.
        /// </summary>
        public bool IsAND { get; set; }
        public int Index { get; set; }
        public EmailRuleConditionFieldEnum ConditionField { get; set; }
        public EmailRuleConditionOperatorEnum ConditionOperator { get; set; }

        [ForeignKey(nameof(EmailRule))]
        public int EmailRuleId { get; set; }
        /// <summary>
        /// This navigation is not virtual, so EF6 will not lazy-load it; it must be included or
        /// loaded explicitly.
        /// </summary>
        public EmailRule EmailRule { get; set; }

        /// <summary>
        /// This is null for a top-level condition. Children point back to their parent through this
        /// id, and Children is the inverse side of that link.
        /// </summary>
        [ForeignKey(nameof(ParentEmailRuleCondition))]
        public int? ParentEmailRuleConditionId { get; set; }
        public virtual EmailRuleCondition ParentEmailRuleCondition { get; set; }
        public virtual ICollection<EmailRuleCondition> Children { get; set; }

        public virtual ICollection<EmailRuleConditionValue> EmailRuleConditionValues { get; set; }
    }
}
