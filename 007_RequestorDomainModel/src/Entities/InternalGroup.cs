/*
 * Defines the Entity Framework entity for an internal group: its own columns plus navigation
 * collections to the services, folders, dashboards, forms, modules and other records linked to it.
 * Membership runs through InternalGroupUser join rows rather than a direct user list. The time
 * zone is stored as an id string and exposed as a TimeZoneInfo through an unmapped wrapper
 * property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InternalGroup : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Required and capped at 256 characters; the Index attribute adds a non-unique database
        /// index for lookups by name.
        /// </summary>
        [Required]
        [MaxLength(256)]
        [Index]
        public string Name { get; set; }
        public string Description { get; set; }
        [MaxLength(32)]
        public string Color { get; set; }
        public bool Disabled { get; set; }
        [MaxLength(256)]
        public string Location { get; set; }
        [Required]
        [MaxLength(256)]
        public string TimeZoneValue { get; set; }
        public virtual ICollection<InternalGroupUser> Users { get; set; }
        public virtual ICollection<Service> Services { get; set; }
        public virtual ICollection<UserAwaitingForApproval> UserAwaitingForApprovals { get; set; }
        public virtual ICollection<ApprovalItemApproving> ApprovalItemApprovings { get; set; }
        public virtual ICollection<Folder> Folders { get; set; }
        public virtual ICollection<KbCategory> KbCategories { get; set; }
        public virtual ICollection<InternalNotification> InternalNotifications { get; set; }
        public virtual ICollection<RequestorModule> RequestorModules { get; set; }
        public virtual ICollection<Dashboard> Dashboards { get; set; }
        public virtual ICollection<KbArticle> Articles { get; set; }
        public virtual ICollection<ViewGroup> ViewGroups { get; set; }
        public virtual ICollection<CustomForm> CustomForms { get; set; }
        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }
        /// <summary>
        /// Not stored; each read resolves TimeZoneValue through FindSystemTimeZoneById, which
        /// throws when the id is not a known system zone, and each write keeps only the zone's Id,
        /// so a non-null zone must be assigned.
        /// </summary>
        [NotMapped]
        public TimeZoneInfo TimeZone { get => TimeZoneInfo.FindSystemTimeZoneById(TimeZoneValue); set => TimeZoneValue = value.Id; }
        public virtual AdUserGroup AdUserGroup { get; set; }
    }
}
