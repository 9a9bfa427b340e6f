/*
 * View models for email notification settings. EmailNotificationsModel gives the overview a
 * per-resource on/off map and the list of resources that cannot be changed.
 * EmailNotificationEditModel holds one template's subject, body, language, service and mailbox
 * scope. It also carries option lists and a set of Show flags that only code in this assembly can
 * set.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Application.Core.Roles;
using RequestorWebMVC.Models.Extensions;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Controllers;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model;
using Requestor.Application.Interfaces;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Model for Notifications overview
    /// </summary>  
    public class EmailNotificationsModel
    {

        public bool IsHtml { get; set; }

        /// <summary>
        /// Both members have internal setters, so only code in this assembly can assign them.
        /// </summary>
        public NotificationResourceEnum[] CanNotChange { get; internal set; }

        public Dictionary<NotificationResourceEnum, bool> Notifications { get; internal set; }
        public EmailNotificationTabEnum? Tab { get; set; }

    }

    /// <summary>
    /// Model for notification edit form
    /// </summary>    
    public class EmailNotificationEditModel
    {
        public string Title;

        /// <summary>
        /// ServiceId and MailboxId start at -1 instead of null, so code that treats null as unset
        /// will not see a new model as unset. A bound value overrides them.
        /// </summary>
        public EmailNotificationEditModel()
        {
            this.ServiceId = -1;
            this.MailboxId = -1;
        }

        public List<ServiceTreeDropDownListItem> Services { get; internal set; }
        public Requestor.Domain.Model.Enumerations.NotificationResourceEnum Type { get; set; }

        /// <summary>
        /// Subject is required; Body is not.
        /// </summary>
        [Required]
        [Display(Name = nameof(Subject), ResourceType = typeof(ModelResources.EmailNotificationsModel))]
        public string Subject { get; set; }

        [Display(Name = nameof(Body), ResourceType = typeof(ModelResources.EmailNotificationsModel))]
        public string Body { get; set; }

        [Display(Name = nameof(Service), ResourceType = typeof(ModelResources.EmailNotificationsModel))]
        public int? ServiceId { get; set; }

        [Display(Name = "Mailbox", ResourceType = typeof(ModelResources.EmailNotificationsModel))]
        public int? MailboxId { get; set; }

        /// <summary>
        /// Initialized from RequestorConfig.loadedConfig at construction, so the configuration must
        /// already be loaded.
        /// </summary>
        public Requestor.Domain.Model.Enumerations.LanguageEnum Language { get; set; } = RequestorConfig.loadedConfig.DefaultLanguage;
        public bool ShowUserAccountUrlConstant { get; internal set; }

        public bool TicketRefSubject { get; internal set; }

        public bool ShowTicketConstants { get; internal set; }

        public bool ShowSlaEscalationConstants { get; internal set; }

        public bool ShieldedRequestorReplyConstants { get; internal set; }

        public bool ShowService { get; internal set; }

        public bool ShowCalendarSchedulerEventClassic { get; internal set; }

        public bool ShowCalendarSchedulerEventUnavailability { get; internal set; }

        public bool ShowTaskReminder { get; internal set; }

        public bool ShowTaskAssignedToMe { get; internal set; }

        public EmailNotificationTabEnum Tab { get; set; }

        public bool ShowServiceMailbox { get; set; }
        public List<Extensions.ExtendedSelectListItem> Mailboxes { get; set; }

        [Display(Name = nameof(DependsOn), ResourceType = typeof(ModelResources.EmailNotificationsModel))]
        public EmailNotificationDependsOnEnum? DependsOn { get; set; }


        /// <summary>
        /// These lists have no initializer and stay null unless assigned.
        /// </summary>
        public List<Service> ChangedServices { get; set; }

        public List<ServiceMailbox> ChangedServiceMailboxes { get; set; }
    }
}
