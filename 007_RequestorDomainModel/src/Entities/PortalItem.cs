/*
 * Portal item entity tied to one service and one portal, with a ticket type, appearance settings
 * and collections of categories, click counters, users and category items.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class PortalItem : EntityBase
    {
        /// <summary>
        /// Creates every collection up front as an empty HashSet so a new item can be added to
        /// without null checks; the private setters keep callers from swapping the collections out.
        /// </summary>
        public PortalItem()
        {
            PortalItemPortalCategories = new HashSet<PortalItemPortalCategory>();
            PortalItemUserClickCounters = new HashSet<PortalItemUserClickCounter>();
            Users = new HashSet<User>();
            CategoryItems = new HashSet<CategoryItem>();
        }
        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }
        public string Description { get; set; }
        public byte[] Image { get; set; }
        /// <summary>
        /// Capped at 10 characters, the same limit as SatisfactionOption.IconUrlHash.
        /// </summary>
        [MaxLength(10)]
        public string ImageUrlHash { get; set; }
        /// <summary>
        /// ServiceId and PortalId are non-nullable, so each item needs both a service and a portal.
        /// </summary>
        [ForeignKey("Service")]
        public int ServiceId { get; set; }
        public virtual Service Service { get; set; }
        public TicketTypeEnum TicketType { get; set; }
        [MaxLength(32)]
        public string Color { get; set; }
        [MaxLength(64)]
        public string FontIcon { get; set; }
        [ForeignKey("Portal")]
        public int PortalId { get; set; }
        public virtual Portal Portal { get; set; }
        public virtual ICollection<PortalItemPortalCategory> PortalItemPortalCategories { get; private set; }
        public virtual ICollection<PortalItemUserClickCounter> PortalItemUserClickCounters { get; private set; }
        public virtual ICollection<User> Users { get; private set; }
        public virtual ICollection<CategoryItem> CategoryItems { get; private set; }
    }
}
