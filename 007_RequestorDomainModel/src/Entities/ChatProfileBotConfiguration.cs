/*
 * Bot settings for a chat profile, stored one row per profile because the profile id is both key
 * and foreign key; unlike the other entities here, it does not derive from EntityBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileBotConfiguration
    {
        [Key]
        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }

        public bool Enabled { get; set; }
        public string BotName { get; set; }
        public byte[] PhotoContent { get; set; }

        [MaxLength(10)]
        public string PhotoHash { get; set; }
        public DateTime? PhotoLastUpdatedUtc { get; set; }

        public int MessageDelay { get; set; }
        public bool UseChatBotFormFlow { get; set; }
        public string FormWelcomeText { get; set; }
    }
}
