/*
 * Defines the EF entity for a mailbox attached to one service. It holds connection and credential
 * columns, sender identity, mail-handling options, an optional bound customer and SMTP server, and
 * collections of rules, filters, logs and aliases. Each row belongs to exactly one Service through
 * the non-nullable ServiceId. EmailFromAddresServices forms a separate many-to-many link back to
 * Service, paired by InverseProperty.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceMailbox : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Non-nullable, so every mailbox must belong to a service; the Service navigation below is
        /// its pair.
        /// </summary>
        [ForeignKey("Service")]
        public int ServiceId { get; set; }
        public virtual Service Service { get; set; }

        public bool Active { get; set; }

        public EmailServerTypeEnum EmailServerType { get; set; }

        /// <summary>
        /// Required also makes EF validation reject empty strings; every bounded string here is
        /// capped at 256 characters.
        /// </summary>
        [Required, MaxLength(256)]
        public string ServerAddress { get; set; }

        public int Port { get; set; }

        public bool Ssl { get; set; }

        public int IntervalInMinutes { get; set; }

        /// <summary>
        /// Login and Password carry no Required attribute, so either may be null.
        /// </summary>
        [MaxLength(256)]
        public string Login { get; set; }

        [MaxLength(256)]
        public string Password { get; set; }

        [Required, MaxLength(256)]
        public string EmailAddressFrom { get; set; }

        [MaxLength(256)]
        public string FriendlyNameFrom { get; set; }

        public string AddFooterText { get; set; }

        public ServiceMailboxMessageHistoryEnum AddHistory { get; set; }

        public bool NoNewTickets { get; set; }

        public bool NoNewAccounts { get; set; }

        public bool PreferPlainText { get; set; }

        public bool ShieldTheRequestor { get; set; }

        public bool PrepareReplyAllRecipients { get; set; }
        
        /// <summary>
        /// Nullable; null when no check time has been stored.
        /// </summary>
        public DateTime? LastCheckDateTimeUTC { get; set; }

        public bool BindCustomer { get; set; }

        /// <summary>
        /// Optional customer; a null CustomerId leaves no customer linked, whatever BindCustomer
        /// holds.
        /// </summary>
        [ForeignKey("Customer")]
        public int? CustomerId { get; set; }
        public virtual Customer Customer { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        public bool LeaveEmailsOnServer { get; set; }

        public bool IsDefault { get; set; }

        public virtual ICollection<EmailRule> EmailRules { get; set; }

        public virtual ICollection<NotificationEmailFilter> NotificationEmailFilters { get; set; }

        public virtual ICollection<EmailRuleLog> EmailRuleLogs { get; set; }

        public virtual ICollection<EmailNotificationLanguage> EmailNotificationLanguages { get; set; }

        [ForeignKey("SmtpServer")]
        public int? SmtpServerId { get; set; }
        public virtual SmtpServer SmtpServer { get; set; }

        public virtual ICollection<UserSignature> UserSignatures { get; set; }

        public virtual ICollection<ServiceMailboxEmailAlias> ServiceMailboxEmailAliases { get; set; }

        /// <summary>
        /// Pairs with Service.EmailFromAddressServiceMailboxes and is distinct from the single
        /// Service navigation above.
        /// </summary>
        [InverseProperty(nameof(Service.EmailFromAddressServiceMailboxes))]
        public virtual ICollection<Service> EmailFromAddresServices { get; set; }
    }
}
