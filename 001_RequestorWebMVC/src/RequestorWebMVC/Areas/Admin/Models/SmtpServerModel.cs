/*
 * Carries the admin data for SMTP servers. That covers the overview list with its count of queued
 * emails, the edit form for one server, the default sender address and name, the queue and log
 * pages, and the details of one email. Validation sits in data annotations whose labels and
 * messages come from the SmtpServerModels resources.
 */
using Requestor.Application.Core.Config;
using DataAnnotationsExtensions;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SmtpServersOverviewModel
    {
        public List<SmtpServerRowModel> SmtpServersList { get; set; }
        public int EmailQueueCount { get; set; }
    }

    public class SmtpServerRowModel
    {
        public string Name { get; set; }
        public string Host { get; set; }
        public bool Enable { get; set; }
        public bool IsDefault { get; set; }
        public int Id { get; set; }
        public bool IsSystem { get; set; }
        public string Username { get; set; }
    }

    public class SmtpServerModel
    {
        [Display(Name = "Name", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [Required]
        public string Name { get; set; }

        [Display(Name = "Address", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [Required]
        public string Address { get; set; }

        /// <summary>
        /// Starts at 25 for a new form, and the Range attribute accepts 1 to 65535, so 0 or 70000
        /// fails with the PortRange message.
        /// </summary>
        [Display(Name = "Port", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [Range(1, 65535, ErrorMessageResourceName = "PortRange", ErrorMessageResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        public int Port { get; set; } = 25;

        [Display(Name = "Ssl", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        public bool Ssl { get; set; }

        /// <summary>
        /// The username and the password are both Required, so every server saved through this form
        /// must carry credentials.
        /// </summary>
        [Display(Name = "Username", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [Required]
        public string SmtpUsername { get; set; }

        [Display(Name = "Password", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [Required]
        public string SmtpPassword { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// A new model starts as Custom unless the caller sets another SmtpTypeEnum value.
        /// </summary>
        public SmtpTypeEnum SmtpType { get; set; } = SmtpTypeEnum.Custom;
    }

    public class SmtpLogModel
    {
        /// <summary>
        /// This is a public field, not a property, so the default MVC model binder leaves it unset
        /// on post; EmailQueueModel declares the same name as a property.
        /// </summary>
        public string SmtpServersSelect;
    }

    public class EmailsOptionsModel
    {
        /// <summary>
        /// Required and Email share the EmailFromAddressRequired message, so an empty address and a
        /// malformed one show the same text; StringLength caps the address at 256 characters.
        /// </summary>
        [Display(Name = "EmailFromAddress", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [Required(ErrorMessageResourceName = "EmailFromAddressRequired", ErrorMessageResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [EmailAttribute(ErrorMessageResourceName = "EmailFromAddressRequired", ErrorMessageResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [StringLength(256)]
        public string EmailFromAddress { get; set; }

        [Display(Name = "EmailFromFriendlyName", ResourceType = typeof(ModelResources.Administration.SmtpServerModels))]
        [StringLength(256)]
        public string EmailFromFriendlyName { get; set; }
    }

    public class EmailQueueModel
    {
        public string SmtpServersSelect { get; set; }
        public string LastRun { get; set; }
    }

    public class EmailDetailModel
    {
        /// <summary>
        /// Every value, Created included, is a string, so any formatting happens before the model
        /// is filled.
        /// </summary>
        public string Created
        {
            get;
            set;
        }
        public string From
        {
            get;
            set;
        }
        public string To
        {
            get;
            set;
        }
        public string ToCc
        {
            get;
            set;
        }
        public string ToBcc
        {
            get;
            set;
        }
        public string Subject
        {
            get;
            set;
        }
        public string Body
        {
            get;
            set;
        }
        public bool IsHtml
        {
            get;
            set;
        }
    }
}
