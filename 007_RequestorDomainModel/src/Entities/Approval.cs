using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a Approval Type
    /// </summary>
    public class Approval : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the Approval
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a Approval name
        /// </summary>
        [Required, MaxLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a Approval description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a approval is disabled or not.
        /// </summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval for the incidents
        /// </summary>
        public bool Incidents { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval for the service requests
        /// </summary>
        public bool ServiceRequests { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval for the problems
        /// </summary>
        public bool Problems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval for the changes
        /// </summary>
        public bool Changes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval when we start to solve a ticket
        /// </summary>
        public bool BeginToSolve { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval when we resolve a ticket
        /// </summary>
        public bool Resolution { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval when we complete the preparation of a ticket
        /// </summary>
        public bool PreparationDone { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use the approval when we test the ticket
        /// </summary>
        public bool Testing { get; set; }

        /// <summary>
        /// Gets or sets who initiates the approval
        /// </summary>
        public ApprovalInitiatorEnum ApprovalInitiator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether approve the ticket for all services
        /// </summary>
        public bool AllServices { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the InventoryCategory
        /// </summary>
        [ForeignKey(nameof(InventoryCategory))]
        public int? InventoryCategoryId { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a list of approval items
        /// </summary>
        public virtual ICollection<ApprovalItem> ApprovalItems { get; set; }

        /// <summary>
        /// Gets or sets a list of Services for filters
        /// </summary>
        public virtual ICollection<Service> Services { get; set; }

        /// <summary>
        /// Gets or sets a list of filters
        /// </summary>
        public virtual ICollection<CustomFormFieldItem> CustomFormFieldItems { get; set; }

        /// <summary>
        /// Gets or sets a list of filters
        /// </summary>
        public virtual ICollection<ConfigurationItem> ConfigurationItems { get; set; }

        /// <summary>
        /// Gets or sets an inventory category filter
        /// </summary>
        public virtual InventoryCategory InventoryCategory { get; set; }
        #endregion
    }
}
