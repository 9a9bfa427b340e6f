using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a ApprovalItemApproving Type
    /// </summary>
    public class ApprovalItemApproving : ApprovalItem
    {
        #region properties

        /// <summary>
        /// Gets or sets a approve mode
        /// </summary>
        public ApprovalModeEnum ApproveMode { get; set; }

        /// <summary>
        /// Gets or sets a approve percentage
        /// </summary>
        public double ApprovePercentage { get; set; }

        /// <summary>
        /// Gets or sets a due in days
        /// </summary>
        public int? DueInDays { get; set; }

        /// <summary>
        /// Gets or sets a value indicating that the ticket will be closed (declined) automatically when the approver decline this ticket (default false)
        /// </summary>
        public bool CloseTicketWhenDeclined { get; set; }
        #endregion

        #region navigation properties

        /// <summary>
        /// Gets or sets a list of OperatorGroups
        /// </summary>
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        /// <summary>
        /// Gets or sets a list of InternalGroups
        /// </summary>
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }

        /// <summary>
        /// Gets or sets a list of Customers
        /// </summary>
        public virtual ICollection<Customer> Customers { get; set; }

        /// <summary>
        /// Gets or sets a list of users
        /// </summary>
        public virtual ICollection<ApprovalItemApprovingUser> Users { get; set; }

        /// <summary>
        /// Gets or sets a list of company organization nodes
        /// </summary>
        public virtual ICollection<ApprovalItemApprovingCompanyOrganizationNode> CompanyOrganizationNodes { get; set; }

        /// <summary>
        /// Gets or sets a list of objects
        /// </summary>
        public virtual ICollection<ApprovalItemApprovingObject> Objects { get; set; }
        #endregion
    }

}
