namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Additional e-mail address of a user.
    /// </summary>
    public class UserSecondaryEmail : EntityBase
    {
        /// <summary>
        /// Primary key, part of composite key, foreign key to User entity.
        /// </summary>
        [Key, MaxLength(AppLimit.MaxAdUserNameOrSidLength), Column(TypeName = "varchar", Order = 0), ForeignKey("User")]
        public string UserId { get; set; }

        /// <summary>
        /// Related <see cref="User"/> entity.
        /// </summary>
        public virtual User User { get; set; }

        /// <summary>
        /// Primary key, part of composite key, the e-mail address.
        /// </summary>
        [Key, Column(Order = 1), MaxLength(254), Index]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the e-mail address is confirmed.
        /// </summary>
        public virtual bool EmailConfirmed { get; set; }
    }
}
