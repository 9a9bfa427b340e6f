namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Helper N:N entity.
    /// </summary>
    public class UserTag : EntityBase
    {
        /// <summary>
        /// Primary key, part of composite key, foreign key to User entity.
        /// For more info on ordering in N:M relations see https://stackoverflow.com/questions/29841693/composite-foreign-key-attributes-order-in-junction-table
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), MaxLength(AppLimit.MaxAdUserNameOrSidLength), ForeignKey("User")]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Primary key, part of composite key, foreign key to Tag entity.
        /// </summary>
        [Key, Column(Order = 1), ForeignKey("Tag")]
        public int TagId { get; set; }

        /// <summary>
        /// Gets or sets the owner user key.
        /// </summary>
        /// <value>
        /// The owner user key.
        /// </value>
        [Required, MaxLength(AppLimit.MaxAdUserNameOrSidLength), Column(TypeName = "varchar")]
        public string OwnerUserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets the creation date UTC.
        /// </summary>
        /// <value>
        /// The creation date UTC.
        /// </value>
        [Required]
        public DateTime CreationDateUtc { get; set; }

        /// <summary>
        /// Related <see cref="User"/> entity.
        /// </summary>
        public virtual User User { get; set; }

        /// <summary>
        /// Related <see cref="Tag"/> entity.
        /// </summary>
        public virtual Tag Tag { get; set; }
    }
}
