/*
 * Entity Framework entities for customers and for the link between users and customers. Customer
 * carries contact and address columns, an audit pair of last-update time and last-updating user,
 * and many navigation collections to related records. It also exposes a computed TimeZone that
 * converts to and from the stored TimeZoneValue id string. CustomerUser is a join entity with
 * extra flags, keyed by user and customer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Customer : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Index() with no arguments creates a non-unique index, so two customers may share a name.
        /// </summary>
        [MaxLength(256)]
        [Required]
        [Index()]
        public string Name { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// TimeZoneValue is required, and the TimeZone getter below depends on it being a valid
        /// system time zone id.
        /// </summary>
        [MaxLength(256), Required]
        public string TimeZoneValue { get; set; }

        public virtual ICollection<CustomerPhone> Phones { get; set; }

        public virtual ICollection<CustomerEmail> Emails { get; set; }

        [MaxLength(256)]
        public string Web { get; set; }
        [MaxLength(256)]
        public string StreetNo { get; set; }
        [MaxLength(256)]
        public string City { get; set; }
        [MaxLength(16)]
        public string PostalCode { get; set; }
        [MaxLength(3)]
        public string CountryCode { get; set; }
        
        public string Description { get; set; }

        [MaxLength(256)]
        public string Location { get; set; }
        public byte[] Image { get; set; }

        [Index()]
        public DateTime? LastUpdatedUtc { get; set; }

        /// <summary>
        /// The string key is a varchar foreign key to User, capped at the same 184 characters as
        /// other user provider keys.
        /// </summary>
        [ForeignKey("LastUpdatedByUser")]
        [Column(TypeName = "varchar")]
        [MaxLength(184)] // working with email addresses
        public string LastUpdatedByUserProviderKey { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        public virtual ICollection<CustomerEmailDomain> EmailDomains { get; set; }

        public virtual ICollection<CustomerUser> Users { get; set; }

        public virtual ICollection<Service> Services { get; set; }

        public virtual ICollection<Ticket> Tickets { get; set; }

        public virtual ICollection<CustomerAttachment> CustomerAttachments { get; set; }

        public virtual ICollection<CustomerDescription> CustomerDescriptions { get; set; }

        public virtual ICollection<ApprovalItemApproving> ApprovalItemApprovings { get; set; }

        public virtual ICollection<Folder> Folders { get; set; }

        public virtual ICollection<KbCategory> KbCategories { get; set; }

        public virtual ICollection<InternalNotification> InternalNotifications { get; set; }

        public virtual ICollection<RequestorModule> RequestorModules { get; set; } 

        public virtual ICollection<CustomerTag> CustomerTags { get; set; }
        
        public virtual ICollection<Dashboard> Dashboards { get; set; } 
        
        public virtual ICollection<KbArticle> Articles { get; set; }

        public virtual ICollection<CustomerFieldData> CustomerFieldData { get; set; }

        public virtual ICollection<ViewGroup> ViewGroups { get; set; }

        public virtual ICollection<AutomationEventLog> AutomationEventLogs { get; set; }

        public virtual ICollection<CustomerGroup> CustomerGroups { get; set; }
        public virtual ICollection<ActivitySpecificPrice> ActivitySpecificPrices { get; set; }

        public virtual ICollection<UserAwaitingForApprovalCustomer> UserAwaitingForApprovals { get; set; }

        public virtual ICollection<CustomForm> CustomForms { get; set; }

        public virtual ICollection<ProductItem> ProductItems { get; set; }

        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }

        public virtual ICollection<TrackTimeRecord> TrackTimeRecords { get; set; }

        /// <summary>
        /// The getter looks the zone up by id on every read. An id unknown to the host throws
        /// TimeZoneNotFoundException, and a null id throws ArgumentNullException. The setter stores
        /// only value.Id, so assigning TimeZoneInfo.Utc stores "UTC", and assigning null throws.
        /// </summary>
        [NotMapped]
        public TimeZoneInfo TimeZone
        {
            get { return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneValue); }
            set { TimeZoneValue = value.Id; }
        } 
    }

    /// <summary>
    /// The composite key (UserProviderKey, CustomerId) allows one link row per user per customer.
    /// The access, manage and default flags are per-link, so one user can have different rights at
    /// different customers.
    /// </summary>
    public class CustomerUser : EntityBase
    {
        [MaxLength(184)] // working with email addresses
        [Key, Column(Order = 0, TypeName = "varchar"), ForeignKey("User")]
        public string UserProviderKey { get; set; }
        public virtual User User { get; set; }

        [Key, Column(Order = 1), ForeignKey("Customer")]
        public int CustomerId { get; set; }
        public virtual Customer Customer { get; set; }

        public bool CanAccessOthersTickets { get; set; }

        public bool CanManageOthersTickets { get; set; }

        public bool IsDefault { get; set; }
    }
}
