/*
 * Maps a view filter rule as a self-referencing tree: each rule belongs to one view, may sit under
 * a parent rule, lists its children and its values, and may point to the custom field, form field,
 * category, portal, priority or Sla that it tests.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One filter rule of a view: a field, an operator and the values to compare with. Rules nest
    /// through ParentViewRuleId; IsAND joins a rule to the ones before it, Index gives their order.
    /// </summary>
    public class ViewRule : EntityBase
    {
        [Key]
        public int ViewRuleId { get; set; }

        /// <summary>
        /// Indexed column, so the rules of one view can be fetched by view id.
        /// </summary>
        [ForeignKey(nameof(View))]
        [Index]
        public int ViewId { get; set; }
        public virtual View View { get; set; }

        /// <summary>
        /// Null for a top-level rule; otherwise the rule appears in that parent's Children.
        /// </summary>
        [ForeignKey(nameof(ParentViewRule))]
        public int? ParentViewRuleId { get; set; }
        public virtual ViewRule ParentViewRule { get; set; }

        public virtual ICollection<ViewRule> Children { get; set; }

        public int Index { get; set; }

        public bool IsAND { get; set; }

        public ViewRuleFieldEnum RuleField { get; set; }

        public ViewRuleOperatorEnum RuleOperator { get; set; }

        /// <summary>
        /// Each of these references is a nullable foreign key, and a rule may leave any of them
        /// null.
        /// </summary>
        [ForeignKey(nameof(CustomField))]
        public int? CustomFieldId { get; set; }
        public virtual CustomField CustomField { get; set; }

        [ForeignKey(nameof(CustomFormField))]
        public int? CustomFormFieldId { get; set; }
        public virtual CustomFormField CustomFormField { get; set; }

        [ForeignKey(nameof(Category))]
        public int? CategoryId { get; set; }
        public virtual Category Category { get; set; }

        [ForeignKey(nameof(Portal))]
        public int? PortalId { get; set; }
        public virtual Portal Portal { get; set; }

        [ForeignKey(nameof(Priority))]
        public int? PriorityId { get; set; }
        public virtual Priority Priority { get; set; }

        [ForeignKey(nameof(Sla))]
        public int? SlaId { get; set; }
        public virtual Sla Sla { get; set; }

        /// <summary>
        /// The values the operator compares with; a rule can have several.
        /// </summary>
        public virtual ICollection<ViewRuleValue> ViewRuleValues { get; set; }
    }
}
