namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Represents a PredefinedReply category
    /// </summary>
    public class PredefinedReplyCategory : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the PredefinedReply
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a name of the category
        /// </summary>
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets order of the category
        /// </summary>
        public int Index { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a list of PredefinedReply
        /// </summary>
        public virtual ICollection<PredefinedReply> Answers { get; set; }
        #endregion
    }
}
