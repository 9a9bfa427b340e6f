/*
 * Holds one comparison value for an email rule condition, placed in one of several nullable typed
 * columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class EmailRuleConditionValue : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nothing here makes sure that exactly one of these value columns is filled; the
        /// condition's operator and field decide which one is read.
        /// </summary>
        public long? ValueLong { get; set; }
        public string ValueString { get; set; }
        public DateTime? ValueDateTime { get; set; }
        /// <summary>
        /// The property type is double, so the column holds floating-point values.
        /// </summary>
        public double? ValueDecimal { get; set; }
        public bool? ValueBoolean { get; set; }

        [ForeignKey(nameof(EmailRuleCondition))]
        public int EmailRuleConditionId { get; set; }
        public virtual EmailRuleCondition EmailRuleCondition { get; set; }
    }
}
