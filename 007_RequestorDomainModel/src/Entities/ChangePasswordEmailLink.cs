using System;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Represents a ChangePasswordEmailLink Type
    /// </summary>
    public class ChangePasswordEmailLink : EntityBase
    {
        /// <summary>
        /// Gets or sets a key
        /// </summary>
        [Key]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets a username
        /// </summary>
        [Required]
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets a creation date.
        /// </summary>
        [Required]
        public DateTime DateAddUTC { get; set; }

        /// <summary>
        /// Gets or sets a end validity date.
        /// </summary>
        [Required]
        public DateTime DateEndValidityUTC { get; set; }

        /// <summary>
        /// Gets or sets a email
        /// </summary>
        [Required, MaxLength(254)]
        public string Email { get; set; }
    }
}
