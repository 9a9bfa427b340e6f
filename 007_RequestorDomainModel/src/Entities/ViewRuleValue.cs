using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One value a view rule compares with; the column used depends on the rule's field, and
    /// RuleValueSpecial stands for a value resolved at run time (me, unassigned, ...).
    /// </summary>
    public class ViewRuleValue : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(ViewRule))]
        public int ViewRuleId { get; set; }
        public virtual ViewRule ViewRule { get; set; }

        public int? RuleValueInt { get; set; }

        public long? RuleValueLong { get; set; }

        public string RuleValueString { get; set; }

        public DateTime? RuleValueDateTime { get; set; }

        public double? RuleValueDecimal { get; set; }

        public bool? RuleValueBoolean { get; set; }

        public TicketConditionSpecialValueEnum? RuleValueSpecial { get; set; }
    }
}
