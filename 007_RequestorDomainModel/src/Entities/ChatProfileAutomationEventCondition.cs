/*
 * A node in an automation rule's condition tree. Each condition compares a field using an operator
 * against its values, and it may sit under a parent condition to form nested groups.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileAutomationEventCondition : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Every node, nested or not, stores the rule id directly, not only the top-level ones.
        /// </summary>
        [ForeignKey(nameof(ChatProfileAutomationEvent))]
        public int ChatProfileAutomationEventId { get; set; }
        public virtual ChatProfileAutomation ChatProfileAutomationEvent { get; set; }
        /// <summary>
        /// Null marks a top-level condition; a set id makes this a child listed in the parent's
        /// Children.
        /// </summary>
        [ForeignKey(nameof(ParentChatProfileAutomationEventCondition))]
        public int? ParentChatProfileAutomationEventConditionId { get; set; }
        public virtual ChatProfileAutomationEventCondition ParentChatProfileAutomationEventCondition { get; set; }
        public int Index { get; set; }
        public bool IsAND { get; set; }
        public ChatProfileAutomationEventConditionOperatorEnum ConditionOperator { get; set; }
        public ChatProfileAutomationEventConditionFieldEnum ConditionField { get; set; }

        public virtual ICollection<ChatProfileAutomationEventCondition> Children { get; set; }
        public virtual ICollection<ChatProfileAutomationEventConditionValue> Values { get; set; }
    }
}
