/*
 * One action of an automation rule, holding its kind, a text value and an Index among the rule's
 * actions.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileAutomationAction : EntityBase
    {
        [Key]
        public int Id { get; set; }
        public int Index { get; set; }
        public string Text { get; set; }
        [ForeignKey(nameof(ChatProfileAutomationEvent))]
        public int ChatProfileAutomationEventId { get; set; }
        /// <summary>
        /// Named Event, but the type is ChatProfileAutomation, the rule entity.
        /// </summary>
        public virtual ChatProfileAutomation ChatProfileAutomationEvent { get; set; }
        public ChatProfileAutomationActionEnum ActionType { get; set; }
    }
}
