/*
 * View model for the custom logon page settings. It holds flags for anonymous ticket creation, the
 * HTML editor, registered emails, captcha and attachments, plus the chosen service and ticket
 * type. It also holds the localized ticket type choices for a drop-down, whose integer keys are
 * cast straight to the ticket type enum.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class CustomPageLogOnModel
    {
        public CustomPageLogOnModel()
        {
            // The keys must match the numeric values of TicketTypeEnum, because TicketType
            // casts the posted key straight to the enum. Texts are localized once, when the model
            // is built.
            this.TicketTypesDDL = new System.Collections.Generic.Dictionary<int, string>
            {
                { 1, Languages.GetText(TicketTypeEnum.EndUserTicket) },
                { 2, Languages.GetText(TicketTypeEnum.Incident) },
                { 4, Languages.GetText(TicketTypeEnum.Problem) }
            };
        }

        /// <summary>
        /// AllowHtml makes ASP.NET MVC skip request validation for this property during model
        /// binding, so markup posted in CustomText reaches the model instead of being rejected.
        /// </summary>
        [AllowHtml]
        public string CustomText { get; set; }

        public bool AllowNewTicketAnonymous { get; set; }

        public bool HtmlEditor { get; set; }

        public bool RegisteredEmailsOnly { get; set; }

        public bool RegisteredEmailsOnlyDisabled { get; set; }

        public bool Captcha { get; set; }

        public bool ShieldTheRequestor { get; set; }

        public bool AllowAttachments { get; set; }
        /// <summary>
        /// ServiceTree starts as an empty list, so the view can enumerate it even when no items are
        /// loaded.
        /// </summary>
        public List<ServiceTreeDropDownListItem> ServiceTree = new List<ServiceTreeDropDownListItem>();
        [Display(Name = "Service", ResourceType = typeof(ModelResources.Administration.ServiceMailboxModels))]
        public string ServiceTreeId { get; set; }

        [Display(Name = "TicketType", ResourceType = typeof(ModelResources.Administration.ServiceMailboxModels))]
        public int TicketTypeValue { get; set; }

        /// <summary>
        /// TicketType has no storage of its own; it casts TicketTypeValue in both directions. With
        /// the keys above, a posted 2 reads back as Incident. A number with no matching enum member
        /// is still cast without error.
        /// </summary>
        public TicketTypeEnum TicketType
        {
            get { return (TicketTypeEnum)TicketTypeValue; }
            set { TicketTypeValue = (int)value; }
        }

        public Dictionary<int, string> TicketTypesDDL { get; set; }
        public string NewTicketAnonymousCustomText { get; set; }
    }
}
