namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Signature belonging to exactly one user (UserId is required); a user can own several, and
    /// each may be tied to any number of service mailboxes.
    /// </summary>
    public class UserSignature : EntityBase
    {
        /// <summary>
        /// Primary key
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Foreign key for User entity (1-many)
        /// </summary>
        [Required, ForeignKey("User"), Column(TypeName = "varchar"), MaxLength(AppLimit.MaxAdUserNameOrSidLength)]
        public string UserId { get; set; }

        /// <summary>
        /// Navigation property for the related User
        /// </summary>
        public virtual User User { get; set; }

        /// <summary>
        /// Gets or sets the service mailboxes.
        /// </summary>
        /// <value>
        /// The service mailboxes.
        /// </value>
        public virtual ICollection<ServiceMailbox> ServiceMailboxes { get; set; }

        [MaxLength(AppLimit.MaxTitleLength)]
        public string Title { get; set; }

        /// <summary>
        /// No MaxLength is declared, so the text maps to an unbounded column, unlike Title.
        /// </summary>
        public string SignatureText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic use].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic use]; otherwise, <c>false</c>.
        /// </value>
        public bool AutomaticUse { get; set; }

    }
}
