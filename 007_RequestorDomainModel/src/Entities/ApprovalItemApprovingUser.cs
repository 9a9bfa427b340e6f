namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a ApprovalItemApprovingUsers Type
    /// </summary>
    public class ApprovalItemApprovingUser : EntityBase
    {
        /// <summary>
        /// Gets or sets a User key of the user
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the ApprovalItemApproving
        /// </summary>
        [Key, Column(Order = 1), ForeignKey(nameof(ApprovalItemApproving))]
        public int ApprovalItemApprovingId { get; set; }

        #region properties

        /// <summary>
        /// Gets or sets an index
        /// </summary>
        public int Index { get; set; }

        #endregion

        #region navigation properties

        /// <summary>
        /// Gets or sets a ApprovalItemApproving
        /// </summary>
        [Required]
        public virtual ApprovalItemApproving ApprovalItemApproving { get; set; }

        #endregion
    }

}
