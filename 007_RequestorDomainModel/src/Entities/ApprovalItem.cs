namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a abstract class of an ApprovalItem
    /// </summary>
    public abstract class ApprovalItem : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the ApprovalItem
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the Approval
        /// </summary>
        [ForeignKey(nameof(Approval))]
        public int ApprovalId { get; set; }

        /// <summary>
        /// Gets or sets a index of the ApprovalItem
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the ParentGroup
        /// </summary>
        [ForeignKey(nameof(ParentGroup))]
        public int? ParentGroupId { get; set; }

        #region navigation properties
        /// <summary>
        /// Gets or sets an approval
        /// </summary>
        public virtual Approval Approval { get; set; }

        /// <summary>
        /// Gets or sets a parent group.
        /// </summary>
        public virtual ApprovalItem ParentGroup { get; set; }
        #endregion
    }

}
