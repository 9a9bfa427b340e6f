/*
 * Lists an extra email address of a service mailbox. The key of address plus mailbox allows an
 * address only once per mailbox, but the same address can appear under several mailboxes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceMailboxEmailAlias : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [MaxLength(256)]
        public string EmailAddress { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("ServiceMailbox")]
        public int ServiceMailboxId { get; set; }

        public virtual ServiceMailbox ServiceMailbox { get; set; }

        /// <summary>
        /// Names the navigation on Service that forms the other end of this relationship.
        /// </summary>
        [InverseProperty("EmailFromAddressServiceMailboxEmailAliases")]
        public virtual ICollection<Service> EmailFromAddressAliasServices { get; set; }
    }
}
