/*
 * Stores login and password-security data for one user, keyed by the user's id so each user has at
 * most one row. It keeps the stored password with its format and salt, and the security question
 * and answer. It also holds approval and lockout flags, plus counters and window start times for
 * failed password and answer attempts.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class Membership
    {
        public Membership()
        {
        }

        /// <summary>
        /// The key is also the foreign key to User, making this a one-to-one extension of the user.
        /// </summary>
        [Key, ForeignKey("User")]
        public Guid UserId { get; set; }
        public virtual User User { get; set; }

        [ForeignKey("Application")]
        public Guid ApplicationId { get; set; }

        [Required, MaxLength(128)]
        public string Password { get; set; }
        public int PasswordFormat { get; set; }
        [Required, MaxLength(128)]
        public string PasswordSalt { get; set; }
        [MaxLength(256)]
        public string Email { get; set; }
        [MaxLength(256)]
        public string PasswordQuestion { get; set; }
        [MaxLength(128)]
        public string PasswordAnswer { get; set; }
        public bool IsApproved { get; set; }
        public bool IsLockedOut { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastLoginDate { get; set; }
        public DateTime LastPasswordChangedDate { get; set; }
        public DateTime LastLockoutDate { get; set; }
        public int FailedPasswordAttemptCount { get; set; }
        public DateTime FailedPasswordAttemptWindowStart { get; set; }
        public int FailedPasswordAnswerAttemptCount { get; set; }
        public DateTime FailedPasswordAnswerAttemptWindowsStart { get; set; }
        [MaxLength(256)]
        public string Comment { get; set; }
    }
}
