using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A condition of a priority scheme. The conditions of a priority form two lists, the AND list
    /// and the OR list (IsAND), each ordered by Index.
    /// </summary>
    public class PriorityCondition : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(Priority))]
        public int PriorityId { get; set; }
        public virtual Priority Priority { get; set; }

        [Key]
        [Column(Order = 1)]
        public bool IsAND { get; set; }

        [Key]
        [Column(Order = 2)]
        public int Index { get; set; }

        public PriorityConditionFieldEnum ConditionField { get; set; }

        public PriorityConditionOperatorEnum ConditionOperator { get; set; }

        public int? IntValue { get; set; }

        public string StringValue { get; set; }

        public DateTime? DateTimeValue { get; set; }

        public TicketConditionSpecialValueEnum? SpecialValue { get; set; }
    }
}
