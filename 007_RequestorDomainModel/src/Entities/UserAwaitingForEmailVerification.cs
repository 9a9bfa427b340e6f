/*
 * Records a pending email verification under a Guid key, with the user's provider key, the email,
 * the registration time and a flag for whether it was used.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("UsersAwaitingForEmailVerification")]
    public class UserAwaitingForEmailVerification : EntityBase
    {
        [Key]
        public Guid Key { get; set; }

        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Required]
        [MaxLength(254)]
        public string Email { get; set; }

        public DateTime RegisteredUtc { get; set; }

        /// <summary>
        /// Set once the verification has been used.
        /// </summary>
        public bool Used { get; set; }
    }
}
