/*
 * An automation rule of a chat profile: an event type, a tree of conditions and an ordered list of
 * actions, and the rule can be switched off through Disabled.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileAutomation : EntityBase
    {
        [Key]
        public int Id { get; set; }
        public bool Disabled { get; set; }
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }
        public int Index { get; set; }
        public ChatProfileAutomationEventEventType EventType { get; set; }

        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }
        /// <summary>
        /// Conditions and actions point back here through ChatProfileAutomationEventId, even though
        /// their navigation names end in Event.
        /// </summary>
        public virtual ICollection<ChatProfileAutomationEventCondition> ChatProfileAutomationEventConditions { get; set; }
        public virtual ICollection<ChatProfileAutomationAction> ChatProfileAutomationActions { get; set; }
    }
}
