/*
 * Form model for one chat profile in the admin area. It covers the chat window's look (colours,
 * border radius, size, position, display style) and which features and form fields are on. It also
 * holds the operators and groups that serve the profile, notification sounds and volumes, email
 * settings, and the ticket service, type and mailbox fields. The constructor fixes IsInternal,
 * gives every colour a default and builds the fixed sound and ticket-type option lists. The
 * operator, language, calendar and mailbox lists are left for the caller to fill. TicketType is a
 * typed view over the integer TicketTypeValue.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using RequestorWebMVC.Models.Extensions;
using Requestor.Application.Interfaces;
using DataAnnotationsExtensions;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Controllers;
using Requestor.Application.Core;
using RequestorWebMVC.Areas.Admin.Models;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class ChatProfileModel
    {
        /// <summary>
        /// This parameter is the only way to set IsInternal, because its setter is private, so the
        /// flag cannot change after construction.
        /// </summary>
        public ChatProfileModel(bool isInternal)
        {
            IsInternal = isInternal;

            // This is the only numeric appearance default set in the constructor body. Position
            // and DisplayStyle get theirs from property initializers instead.
            WindowSize = 2;
            
            // The colour properties have no initializers, so each is still null when the
            // constructor body runs and every check here assigns its default. A caller changes
            // them afterwards by assigning the properties. If an initializer is added to one of
            // them, its check will keep that value instead of the default.
            if (string.IsNullOrEmpty(FontColor))
            {
                FontColor = "#000000";
            }
            if (string.IsNullOrEmpty(BackgroundColor))
            {
                BackgroundColor = "#00AABB";
            }
            if (string.IsNullOrEmpty(ButtonBackgroundColor))
            {
                ButtonBackgroundColor = "#efefef";
            }
            if (string.IsNullOrEmpty(ButtonColor))
            {
                ButtonColor = "#000000";
            }
            if (string.IsNullOrEmpty(BorderColor))
            {
                BorderColor = "#bebebe";
            }
            if (string.IsNullOrEmpty(BorderButtonColor))
            {
                BorderButtonColor = "#D7D7D7";
            }
            if (string.IsNullOrEmpty(GuestMessageBackgroundColor))
            {
                GuestMessageBackgroundColor = "#FBFBFB";
            }
            if (string.IsNullOrEmpty(OperatorMessageBackgroundColor))
            {
                OperatorMessageBackgroundColor = "#ECECEC";
            }
            if (string.IsNullOrEmpty(GuestMessageTextColor))
            {
                GuestMessageTextColor = "#000000";
            }
            if (string.IsNullOrEmpty(OperatorMessageTextColor))
            {
                OperatorMessageTextColor = "#000000";
            }
            if(string.IsNullOrEmpty(HighlighterBackgroundColor))
            {
                HighlighterBackgroundColor = "#ECECEC";
            }
            if (string.IsNullOrEmpty(HighlighterBorderColor))
            {
                HighlighterBorderColor = "#000000";
            }
            if (string.IsNullOrEmpty(HighlighterTextColor))
            {
                HighlighterTextColor = "#000000";
            }
            // These start as empty lists, so reading them never yields null. SelectedOperators and
            // SelectedOperatorGroups are not initialized and stay null until assigned.
            Operators = new List<SelectListItem>();
            OperatorGroups = new List<UserGroupsAjaxSelect2SelectListItem>();
            
            // Fixed sound choices: a placeholder with an empty value, then Sound1 to Sound5 with
            // values "1" to "5". The empty value means no choice, which suits the nullable
            // SelectedSoundNewChat and SelectedSoundNewMessage.
            Sounds = new List<SelectListItem>
            {
                new SelectListItem() {Value = "", Text = "-- Vyberte -- "},
                new SelectListItem() {Value = 1.ToString(), Text = "Sound1"},
                new SelectListItem() {Value = 2.ToString(), Text = "Sound2"},
                new SelectListItem() {Value = 3.ToString(), Text = "Sound3"},
                new SelectListItem() {Value = 4.ToString(), Text = "Sound4"},
                new SelectListItem() {Value = 5.ToString(), Text = "Sound5"}
            };

            // A separate but identical list, so changing the options in one of the two lists does
            // not affect the other.
            SoundsMessage = new List<SelectListItem>
            {
                new SelectListItem() {Value = "", Text = "-- Vyberte -- "},
                new SelectListItem() {Value = 1.ToString(), Text = "Sound1"},
                new SelectListItem() {Value = 2.ToString(), Text = "Sound2"},
                new SelectListItem() {Value = 3.ToString(), Text = "Sound3"},
                new SelectListItem() {Value = 4.ToString(), Text = "Sound4"},
                new SelectListItem() {Value = 5.ToString(), Text = "Sound5"}
            };

            // Only three ticket types are offered. The keys are their integer values, which match
            // TicketTypeValue. The texts come from Languages.GetText when the model is
            // constructed.
            TicketTypesDDL = new Dictionary<int, string>()
            {
                {(int)TicketTypeEnum.EndUserTicket,Requestor.Application.Core.Localization.Languages.GetText(TicketTypeEnum.EndUserTicket) },
                {(int)TicketTypeEnum.Incident,Requestor.Application.Core.Localization.Languages.GetText(TicketTypeEnum.Incident) },
                {(int)TicketTypeEnum.ServiceRequest,Requestor.Application.Core.Localization.Languages.GetText(TicketTypeEnum.ServiceRequest) }
            };
        }

        public string Key { get; set; }

        public bool IsInternal { get; private set; }
        public bool IsNew { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }

        [Display(Name = "BackgroundColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string BackgroundColor { get; set; }

        [Display(Name = "FontColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string FontColor { get; set; }

        [Display(Name = "BorderColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string BorderColor { get; set; }

        [Display(Name = "BorderButtonColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string BorderButtonColor { get; set; }

        [Display(Name = "ButtonBackgroundColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string ButtonBackgroundColor { get; set; }

        [Display(Name = "ButtonColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string ButtonColor { get; set; }

        [Display(Name = "HighlighterBorderColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string HighlighterBorderColor { get; set; }

        [Display(Name = "HighlighterBackgroundColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string HighlighterBackgroundColor { get; set; }

        [Display(Name = "HighlighterTextColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string HighlighterTextColor { get; set; }

        [Display(Name = "OperatorMessageBackgroundColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string OperatorMessageBackgroundColor { get; set; }

        [Display(Name = "OperatorMessageTextColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string OperatorMessageTextColor { get; set; }

        [Display(Name = "GuestMessageBackgroundColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string GuestMessageBackgroundColor { get; set; }

        [Display(Name = "GuestMessageTextColor", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public string GuestMessageTextColor { get; set; }

        [Display(Name = "BorderRadius", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public int BorderRadius { get; set; }

        [Display(Name = "SizeOfChatWindow", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public int WindowSize { get; set; }

        [Display(Name = "EnableForm", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public bool EnableForm { get; set; }

        [Display(Name = "EnableOffLineForm", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public bool EnableOffLineForm { get; set; }
        [Display(Name = "EnableCreateTicket", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public bool EnableCreateTicket { get; set; }
        public int MaxChatsPerOperator { get; set; }

        [Display(Name = "EnableAudioCall", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public bool EnableAudio { get; set; }

        [Display(Name = "EnableVideoCall", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public bool EnableVideo { get; set; }

        public bool EnableHighlighter { get; set; }

        /// <summary>
        /// Position starts at 1 and DisplayStyle at 2 through property initializers, which run
        /// before the constructor body.
        /// </summary>
        [Display(Name = "Position", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public int Position { get; set; } = 1;

        /// <summary>
        /// Starts as a new ChatProfileLangugeModel, so LanguageTexts is never null on a fresh
        /// model.
        /// </summary>
        public ChatProfileLangugeModel LanguageTexts { get; set; } = new ChatProfileLangugeModel();

        [Display(Name = "DisplayStyle", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public int DisplayStyle { get; set; } = 2;


        public string SelectedLangTag { get; set; }

        public int? SelectedCalendar { get; set; }

        public bool EnableCalendarInfo { get; set; }

        /// <summary>
        /// Has no initializer, so CustomFormFields stays null until the caller assigns it, unlike
        /// Automations below.
        /// </summary>
        public List<ChatProfileCustomFormFieldModel> CustomFormFields { get; set; }

        [Display(Name = "SelectedOperatorGroups", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public List<int> SelectedOperatorGroups { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }

        [Display(Name = "SelectedOperators", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public List<string> SelectedOperators { get; set; }
        public List<SelectListItem> Operators { get; set; }

        [Display(Name = "Languages", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public List<SelectListItem> Languages { get; set; }

        [Display(Name = "Calendars", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public List<SelectListItem> Calendars { get; set; }


        public List<SelectListItem> Sounds { get; set; }
        public List<SelectListItem> SoundsMessage { get; set; }
        public List<ChatProfileAutomationTableModel> Automations { get; set; } = new List<ChatProfileAutomationTableModel>();

        /// <summary>
        /// EnableSendEmail and MissedChatEnableSendEmail default to true. OfflineFormEmails and
        /// MissedChatEmails start as empty lists.
        /// </summary>
        [Display(Name = "EnableSendEmail", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public bool EnableSendEmail { get; set; } = true;

        [Display(Name = "MissedChatEnableSendEmail", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public bool MissedChatEnableSendEmail { get; set; } = true;

        [Display(Name = "FacebookPages", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public List<SelectListItem> FacebookPages { get; set; } = new List<SelectListItem>();

        public List<SelectListItem> OfflineFormEmails { get; set; } = new List<SelectListItem>();
        public List<SelectListItem> MissedChatEmails { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// The name, email and telephone fields are shown by default and are not required by
        /// default.
        /// </summary>
        public bool NameShow { get; set; } = true;
        public bool NameRequired { get; set; }

        public bool EmailShow { get; set; } = true;
        public bool EmailRequired { get; set; }

        public bool TelephoneShow { get; set; } = true;
        public bool TelephoneRequired { get; set; }

        /// <summary>
        /// Both volumes start at 50, and nothing in this model limits their range.
        /// </summary>
        public double NewChatVolume { get; set; } = 50;
        public double NewMessageVolume { get; set; } = 50;

        [Display(Name = "SelectedSoundNewMessage", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public int? SelectedSoundNewMessage { get; set; }

        [Display(Name = "SelectedSoundNewChat", ResourceType = typeof(ModelResources.ChatProfileModels))]
        public int? SelectedSoundNewChat { get; set; }

        [Display(Name = "Service", ResourceType = typeof(ModelResources.Administration.ServiceMailboxModels))]
        public string ServiceTreeId { get; set; }

        [Display(Name = "TicketType", ResourceType = typeof(ModelResources.Administration.ServiceMailboxModels))]
        public int TicketTypeValue { get; set; }

        /// <summary>
        /// TicketType has no storage of its own. Setting it to TicketTypeEnum.Incident stores
        /// (int)TicketTypeEnum.Incident in TicketTypeValue, and reading casts the integer back. Any
        /// integer casts, so a value not defined in TicketTypeEnum comes back as an undefined enum
        /// value rather than raising an error.
        /// </summary>
        public TicketTypeEnum TicketType { get { return (TicketTypeEnum)TicketTypeValue; } set { TicketTypeValue = (int)value; } }

        public Dictionary<int,string> TicketTypesDDL { get; set; }

        /// <summary>
        /// Mailboxes has no initializer and stays null until assigned. MailboxId holds the chosen
        /// entry's id and defaults to 0.
        /// </summary>
        public List<System.Web.Mvc.SelectListItem> Mailboxes { get; set; }
        [Display(Name = "ServiceMailboxAddressFrom", ResourceType = typeof(ModelResources.Administration.ServiceMailboxModels))]
        public int MailboxId { get; set; }

        /// <summary>
        /// A public field initialized to an empty list. Being a field, it is not filled by the
        /// default MVC model binder.
        /// </summary>
        public List<ServiceTreeDropDownListItem> ServiceTree = new List<ServiceTreeDropDownListItem>();
    }
}
