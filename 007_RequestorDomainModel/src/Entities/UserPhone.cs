/*
 * Stores a user's phone numbers. The composite key of UserId and Phone allows each number only
 * once per user.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class UserPhone : EntityBase
    {
        [Key]
        [MaxLength(184)]    // see AspNetUsers.Id
        [Column(TypeName = "varchar", Order = 0)]
        [ForeignKey("User")]
        public string UserId { get; set; }
        public virtual User User { get; set; }

        [Key]
        [Column(Order = 1)]
        [MaxLength(20)]
        [Index]
        public string Phone { get; set; }

        
        /// <summary>
        /// A plain int column. It is separate from the [Index] attribute on Phone, which creates a
        /// database index.
        /// </summary>
        public int Index { get; set; }
    }
}
