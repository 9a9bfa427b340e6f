/*
 * Carries the customer form: name, contact and address data, identifiers, users, attachments,
 * notes, tags and custom fields. Display attributes take their labels from the CustomerModels
 * resources, and StringLength caps most text fields for validation. The constructor fills the
 * collections and the time zone so a fresh model starts usable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Application.Core.Config;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using ModelResources;

namespace RequestorWebMVC.Models
{
    public class CustomerModel
    {
        /// <summary>
        /// ActiveTab is a public field, not a property, so model binding does not fill it from a
        /// post.
        /// </summary>
        public int? ActiveTab;
        public int MessagesCount { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Name must be present and no longer than 256 characters; the error text comes from the
        /// NameRequired resource.
        /// </summary>
        [Display(Name = "Name", ResourceType = typeof(CustomerModels))]
        [Required(ErrorMessageResourceType = typeof(CustomerModels), ErrorMessageResourceName = "NameRequired")]
        [StringLength(256)]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(CustomerModels))]
        public string Description { get; set; }

        [Display(Name = "Disable", ResourceType = typeof(CustomerModels))]
        public bool Disabled { get; set; }

        [Display(Name = "Location", ResourceType = typeof(CustomerModels))]
        [StringLength(256)]
        public string Location { get; set; }

        /// <summary>
        /// Holds a TimeZoneInfo object rather than an id. The constructor starts it at the
        /// configured default zone.
        /// </summary>
        [Display(Name = "TimeZone", ResourceType = typeof(CustomerModels))]
        public TimeZoneInfo CustomerTimeZone { get; set; }

        /// <summary>
        /// A single string. How several domains are separated inside it is not shown.
        /// </summary>
        [Display(Name = "EmailDomains", ResourceType = typeof(CustomerModels))]
        public string EmailDomains { get; set; }
        
        /// <summary>
        /// A list so that a customer can have several numbers; Emails works the same way.
        /// </summary>
        [Display(Name = "Telephone", ResourceType = typeof(CustomerModels))]
        public List<string> Phones { get; set; }

        [Display(Name = "Email", ResourceType = typeof(CustomerModels))]
        public List<string> Emails { get; set; }

        [Display(Name = "Web", ResourceType = typeof(CustomerModels))]
        [StringLength(256)]
        public string Web { get; set; }

        [Display(Name = "StreetAndHouseNumber", ResourceType = typeof(CustomerModels))]
        [StringLength(256)]
        public string StreetNo { get; set; }

        [Display(Name = "Village", ResourceType = typeof(CustomerModels))]
        [StringLength(256)]
        public string City { get; set; }

        /// <summary>
        /// Postal codes are capped at 16 characters, shorter than the 256 used for most other text.
        /// </summary>
        [Display(Name = "ZipCode", ResourceType = typeof(CustomerModels))]
        [StringLength(16)]
        public string PostalCode { get; set; }

        /// <summary>
        /// At most 3 characters, enough for a short country code.
        /// </summary>
        [Display(Name = "Country", ResourceType = typeof(CustomerModels))]
        [StringLength(3)]
        public string CountryCode { get; set; }

        public string UserProviderKey { get; set; }

        [Display(Name = "TaxIdentificationNumber", ResourceType = typeof(CustomerModels))]
        [StringLength(256)]
        public string TaxIdentificationNumber { get; set; }

        [Display(Name = "IdentificationNumber", ResourceType = typeof(CustomerModels))]
        [StringLength(256)]
        public string IdentificationNumber { get; set; }
        /// <summary>
        /// A dictionary of string to string; what the keys and values hold is not set here.
        /// </summary>
        public Dictionary<string, string> AllUsers { get; set; }
        public List<CustomerUserModel> CustomerUsers { get; set; }

        public List<CustomerAttachment> CustomerAttachments { get; set; }

        public string IdentifierForAsyncAttachments { get; set; }

        public bool HavePhoto { get; set; }

        public List<string> Notes { get; set; }

        /// <summary>
        /// Tags starts empty and the time zone starts at the configured default. Phones and Emails
        /// each start with one empty string, so both lists hold one blank entry rather than none.
        /// </summary>
        public CustomerModel()
        {
            Tags = new List<CustomerTag>();
            CustomerTimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;
            Phones = new List<string> { string.Empty };
            Emails = new List<string> { string.Empty };
        }

        /// <summary>
        /// These setters are internal, so only code in the same assembly can set these values.
        /// </summary>
        public bool HaveImage { get; internal set; }

        public int CustomerUsersCount { get; internal set; }

        public int TicketCounts { get; internal set; }

        public List<CustomerTag> Tags { get; internal set; }

        /// <summary>
        /// A plain flag set by whoever builds the model; nothing here derives it from Id.
        /// </summary>
        public bool IsNew { get; set; }

        public List<CustomerFieldDataModel> Fields { get; set; }
    }
}
