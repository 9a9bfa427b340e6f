using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a ConfigurationItem Type
    /// </summary>
    public class ConfigurationItem : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the ConfigurationItem
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a ConfigurationItem name
        /// </summary>
        [Required, MaxLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets category
        /// </summary>
        [ForeignKey(nameof(Category))]
        public int CategoryId { get; set; }

        /// <summary>
        /// Gets or sets a ConfigurationItem description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the last UTC update date of the ticket (can be empty if the ticket is new)
        /// </summary>
        public DateTime? LastUpdatedAtUTC { get; set; }
        
        /// <summary>
        /// Gets or sets the UTC add date of the ticket
        /// </summary>
        public DateTime CreatedUTC { get; set; }

        /// <summary>
        /// Gets or sets an impact
        /// </summary>
        [ForeignKey(nameof(Impact))]
        public int? ImpactId { get; set; }

        /// <summary>
        /// Gets or sets a type
        /// </summary>
        public ConfigurationItemFromEnum From { get; set; }

        /// <summary>
        /// Gets or sets a location
        /// </summary>
        [ForeignKey(nameof(Location))]
        public int? LocationId { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a category
        /// </summary>
        public virtual InventoryCategory Category { get; set; }

        /// <summary>
        /// Gets or sets an impact
        /// </summary>
        public virtual InventoryImpact Impact { get; set; }

        /// <summary>
        /// Gets or sets a location
        /// </summary>
        public virtual InventoryLocation Location { get; set; }

        /// <summary>
        /// Gets or sets a list of audits
        /// </summary>
        public virtual ICollection<Audit> Audits { get; set; }

        /// <summary>
        /// Gets or sets a list of filedItems
        /// </summary>
        public virtual ICollection<ConfigurationItemField> Fields { get; set; }

        /// <summary>
        /// Gets or sets a list of users
        /// </summary>
        public virtual ICollection<ConfigurationItemUser> Users { get; set; }

        /// <summary>
        /// Gets or sets a list of technical supports
        /// </summary>
        public virtual ICollection<ConfigurationItemTechnicalSupport> Supports { get; set; }

        /// <summary>
        /// Gets or sets a list of relationships
        /// </summary>
        public virtual ICollection<ConfigurationItemRelationship> ConfigurationItemRelationships { get; set; }

        /// <summary>
        /// Gets or sets a list of relationships
        /// </summary>
        public virtual ICollection<ConfigurationItemRelationship> ConfigurationItemRelationships1 { get; set; }

        /// <summary>
        /// Gets or sets a list of tickets
        /// </summary>
        public virtual ICollection<Ticket> Tickets { get; set; }

        /// <summary>
        /// Gets or sets a list of user work position
        /// </summary>
        public virtual ICollection<CompanyOrganizationNode> WorkPositions { get; set; }

        /// <summary>
        /// Gets or sets a list of user departments
        /// </summary>
        public virtual ICollection<CompanyOrganizationNode> Departments { get; set; }

        /// <summary>
        /// Other side of Approval.ConfigurationItems, the approvals that filter on this item.
        /// </summary>
        public virtual ICollection<Approval> Approvals { get; set; }

        #endregion
    }

}
