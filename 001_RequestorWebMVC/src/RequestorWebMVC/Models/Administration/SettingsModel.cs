/*
 * Carries the administration settings form between controller and view, with one property per
 * portal-wide option. Data annotations take each label from the SettingsModels resources by key
 * and validate the base URL. The constructor seeds the time zone and language defaults, and
 * Languages starts null. The automatic-refresh select lists are built in field initializers, so
 * every instance has them, including instances created by model binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models.Administration
{
    public class SettingsModel
    {

        /// <summary>
        /// These defaults also apply when the MVC model binder creates the model, before posted
        /// values overwrite them. The time zone is the server's local zone, and the language is the
        /// text name of LanguageEnum.en, which is the form DefaultLanguageValue stores.
        /// </summary>
        public SettingsModel()
        {
            DefaultTimeZone = TimeZoneInfo.Local;
            DefaultLanguageValue = LanguageEnum.en.ToString();
        }


        [Display(Name = "BaseUrl", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        [Required(ErrorMessageResourceName = "BaseUrlRequired", ErrorMessageResourceType = typeof(ModelResources.Administration.SettingsModels))]
        [RegularExpression(@"(http(s)?://).+", ErrorMessageResourceName = "BaseUrlRegular", ErrorMessageResourceType = typeof(ModelResources.Administration.SettingsModels))]
        [StringLength(256)]
        public string BaseUrl { get; set; }

        [Display(Name = "TimeZone", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public TimeZoneInfo DefaultTimeZone { get; set; }

        [Display(Name = "ShowWelcome", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool ShowWelcomeAdminPageOnStartup { get; set; }

        /// <summary>
        /// Holds the enum member name as text rather than a LanguageEnum, so binding accepts any
        /// posted string. Languages holds the drop-down choices and is null until assigned.
        /// </summary>
        [Display(Name = "DefaultLanguage", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public string DefaultLanguageValue { get; set; }
        public List<ExtendedSelectListItem> Languages { get; set; }

        [Display(Name = "ShowFeedback", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool ShowFeedback { get; set; }

        [Display(Name = "ShowFeedbackForOperatorsOnly", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool ShowFeedbackForOperatorsOnly { get; set; }

        [Display(Name = "AllowEndUserTickets", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool AllowEndUserTickets { get; set; }

        [Display(Name = "AllowIncidents", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool AllowIncidents { get; set; }

        [Display(Name = "AllowServiceRequests", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool AllowServiceRequests { get; set; }

        [Display(Name = "AllowProblems", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool AllowProblems { get; set; }

        [Display(Name = "AllowChanges", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool AllowChanges { get; set; }

        /// <summary>
        /// DefaultPage, DefaultPageForOperators, PageAfterNewTicketSubmit and TicketMessagesOrder
        /// have no Display attribute, so any label they get has to come from the view.
        /// </summary>
        public string DefaultPage { get; set; }
        public string DefaultPageForOperators { get; set; }

        [Display(Name = "ShowPopupNotifications", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool ShowPopupNotifications { get; set; }

        [Display(Name = "DefaultSubmitterIsLoggedUser", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool DefaultSubmitterIsLoggedUser { get; set; }

        public string PageAfterNewTicketSubmit { get; set; }

        [Display(Name = "TicketInvitationEndUserAndSmartUserCanSeeFullUserList", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool TicketInvitationEndUserAndSmartUserCanSeeFullUserList { get; set; }

        [Display(Name = "TicketInvitationInTicketNewPage", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool TicketInvitationInTicketNewPage { get; set; }

        public TicketMessagesOrderEnum TicketMessagesOrder { get; set; }

        [Display(Name = "OpenAddTrackTimeRecordDialogAfterMessageSubmitted", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool OpenAddTrackTimeRecordDialogAfterMessageSubmitted { get; set; }

        [Display(Name = "ShowVoteForTicket", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool ShowVoteForTicket { get; set; }

        [Display(Name = "ShowSatisfaction", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool ShowSatisfaction { get; set; }

        [Display(Name = "TicketMessageAllowEdit", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool TicketMessageAllowEdit { get; set; }

        [Display(Name = "TicketMessageAllowDelete", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool TicketMessageAllowDelete { get; set; }

        [Display(Name = "NewReplyCompactMode", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool NewReplyCompactMode { get; set; }

        [Display(Name = "AutomaticRefreshNotificationMode", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public string AutomaticRefreshNotificationMode { get; set; }

        [Display(Name = "AutomaticRefreshRemoveLostTicketFromTable", ResourceType = typeof(ModelResources.Administration.SettingsModels))]
        public bool AutomaticRefreshRemoveLostTicketFromTable { get; set; }

        public Requestor.Application.Core.Config.CustomPagesConfig.PortalConfig.NewButtonBehaviourEnum NewButtonBehaviour { get; set; }
        
        public List<SelectListItem> AutomaticRefreshNotificationModes =
            new List<SelectListItem>
            {
            };
        /// <summary>
        /// The values are bool.ToString() output, "False" for grey-out and "True" for disappear, so
        /// the chosen item binds straight back to the AutomaticRefreshRemoveLostTicketFromTable
        /// bool. Because this is a public field and not a property, the default model binder leaves
        /// it untouched on post.
        /// </summary>
        public List<SelectListItem> AutomaticRefreshLostTicketBehavior = new List<SelectListItem>
        {
            new SelectListItem { Text = ModelResources.Administration.SettingsModels.greyout, Value = false.ToString() },
            new SelectListItem { Text = ModelResources.Administration.SettingsModels.disappear, Value = true.ToString() }
        };

    }
}
