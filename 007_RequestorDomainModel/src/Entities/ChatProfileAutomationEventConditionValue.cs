/*
 * One comparison value for an automation condition, stored in whichever of the integer, string or
 * date columns fits; a condition can hold several.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileAutomationEventConditionValue : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(ChatProfileAutomationEventCondition))]
        public int ChatProfileAutomationEventConditionId { get; set; }
        public virtual ChatProfileAutomationEventCondition ChatProfileAutomationEventCondition { get; set; }
        /// <summary>
        /// All three are nullable, so unused columns stay null.
        /// </summary>
        public int? ValueInt { get; set; }
        public string ValueString { get; set; }
        public DateTime? ValueDateTime { get; set; }
    }
}
