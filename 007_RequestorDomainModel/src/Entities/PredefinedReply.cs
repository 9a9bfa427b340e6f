namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a PredefinedReply Type
    /// </summary>
    public class PredefinedReply : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the PredefinedReply
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a PredefinedReply name
        /// </summary>
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a PredefinedReply description
        /// </summary>
        [Required]
        public string Answer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating that the predefined selected for all operators or not
        /// </summary>
        public bool AllOperators { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the parent
        /// </summary>
        [ForeignKey(nameof(Category))]
        public int? CategoryId { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a parent PredefinedReply
        /// </summary>
        public virtual PredefinedReplyCategory Category { get; set; }

        /// <summary>
        /// Gets or sets a operator groups that are assigned to the current predefined reply
        /// </summary>
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        #endregion
    }
}
