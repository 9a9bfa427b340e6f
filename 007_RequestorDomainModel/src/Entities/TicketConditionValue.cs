/*
 * One value of a ticket condition, which can have several value rows. Every value column is
 * nullable, so a row fills whichever of int, string, date or special value the condition needs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class TicketConditionValue : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(TicketCondition))]
        public int TicketConditionId { get; set; }

        public virtual TicketCondition TicketCondition { get; set; }

        public int? ValueInt { get; set; }

        public string ValueString { get; set; }

        public DateTime? ValueDateTime { get; set; }

        public TicketConditionSpecialValueEnum? ValueSpecialValue { get; set; }
    }
}
