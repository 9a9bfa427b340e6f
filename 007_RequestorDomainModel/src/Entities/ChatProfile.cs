/*
 * Configures one chat widget: its public key, appearance, behavior, form rules, sounds, working
 * hours and bot. It also holds the collections of operators, texts, automations, canned answers,
 * custom fields and Facebook pages that hang off it. Most related entities in these files point
 * back here through a ChatProfileId foreign key. The offline form settings at the end control
 * whether a submitted offline form creates a ticket, sends email, or both.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfile : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// A unique index over all profiles gives each profile a Guid lookup value besides its
        /// integer id.
        /// </summary>
        [Index(IsUnique = true)]
        [Required]
        public Guid Key { get; set; }

        public bool IsInternal { get; set; }
        /// <summary>
        /// Nullable, so it can stay unset, for example on a profile whose IsInternal flag is false.
        /// </summary>
        public ChatInternalProfileAvailability? InternalAvailability { get; set; }

        public bool Enable { get; set; }

        [MaxLength(256)]
        public string Name { get; set; }
        /// <summary>
        /// Each color property below allows up to 32 characters of text.
        /// </summary>
        [MaxLength(32)]
        public string BackgroundColor { get; set; }
        [MaxLength(32)]
        public string Color { get; set; }
        [MaxLength(32)]
        public string BorderColor { get; set; }
        [MaxLength(32)]
        public string ButtonBackgroundColor { get; set; }
        [MaxLength(32)]
        public string ButtonColor { get; set; }
        [MaxLength(32)]
        public string OperatorMessageBackgroundColor { get; set; }
        [MaxLength(32)]
        public string OperatorMessageTextColor { get; set; }
        [MaxLength(32)]
        public string GuestMessageBackgroundColor { get; set; }
        [MaxLength(32)]
        public string GuestMessageTextColor { get; set; }
        [MaxLength(32)]
        public string HighlighterBorderColor { get; set; }
        [MaxLength(32)]
        public string HighlighterBackgroundColor { get; set; }
        [MaxLength(32)]
        public string HighlighterTextColor { get; set; }
        [MaxLength(32)]
        public string BorderButtonColor { get; set; }

        public ChatProfileWindowSizeEnum WindowSize { get; set; }
        public int BorderRadius { get; set; }
        public ChatProfilePositionEnum Position { get; set; }
        public ChatProfileDisplayStyleTypeEnum DisplayStyle { get; set; }
        public bool ActiveForm { get; set; }
        public bool ShowChatAfterLogin { get; set; }
        public bool ShowChatWithoutLogin { get; set; }

        /// <summary>
        /// Null leaves the per-operator chat limit unset.
        /// </summary>
        public int? MaxChatsPerOperator { get; set; }

        /// <summary>
        /// Nullable, so a profile may have no call option chosen.
        /// </summary>
        public ChatProfileCallOptions? CallOption { get; set; }

        public bool EnableHighlighter { get; set; }
        /// <summary>
        /// Raw image bytes stored in the row, with no length limit set here.
        /// </summary>
        public byte[] Logo { get; set; }

        /// <summary>
        /// Indicate working hours
        /// </summary>
        [ForeignKey(nameof(Calendar))]
        public int? CalendarId { get; set; }
        public virtual Calendar Calendar { get; set; }

        public bool EnableCalendarInfo { get; set; }
        public bool ActiveOffLineForm { get; set; }
        /// <summary>
        /// Each built-in form field (name, email, telephone) has its own show flag and its own
        /// required flag.
        /// </summary>
        public bool NameRequired { get; set; }
        public bool NameShow { get; set; }
        public bool EmailRequired { get; set; }
        public bool EmailShow { get; set; }
        public bool TelephoneRequired { get; set; }
        public bool TelephoneShow { get; set; }

        public ChatProfileSoundsEnum? NewChatSound { get; set; }
        public int NewChatSoundVolume { get; set; }
        public ChatProfileSoundsEnum? NewMessageSound { get; set; }
        public int NewMessageSoundVolume { get; set; }
        /// <summary>
        /// Optional one-to-one bot settings keyed by this profile's id; the derived
        /// ChatProfileIxlebexBotConfiguration can also fill this slot.
        /// </summary>
        public virtual ChatProfileBotConfiguration BotConfiguration { get; set; }

        public virtual ICollection<ChatProfileOperator> ChatProfileOperators { get; set; }
        public virtual ICollection<ChatProfileText> ChatProfileTexts { get; set; }
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }
        public virtual ICollection<ChatProfileCustomFormField> CustomFormFields { get; set; }
        public virtual ICollection<ChatProfileUserAndEmail> ChatProfileUsersAndEmails { get; set; }
        public virtual ICollection<MissedChatUserAndEmail> MissedChatUsersAndEmails { get; set; }
        public virtual ICollection<ChatForm> ChatForms { get; set; }
        public virtual ICollection<ChatProfileAutomation> ChatProfileAutomations { get; set; }
        public virtual ICollection<ChatProfileAnswer> ChatProfileAnswers { get; set; }
        public virtual ICollection<ChatProfileFacebookPage> ChatProfileFacebookPages { get; set; }

        // Offline form properties
        public virtual string OfflineFormServiceTreeId { get; set; }
        public virtual TicketTypeEnum OfflineFormTicketType { get; set; }
        public virtual int OfflineFormMailboxId { get; set; }
        public virtual bool OfflineFormEnableCreateTicket { get; set; }
        public virtual bool MissedChatEnableSendEmail { get; set; }
        /// <summary>
        /// Set to true when a profile is constructed, while every other bool here starts false.
        /// </summary>
        public virtual bool OfflineFormEnableSendEmail { get; set; } = true;
    }
}
