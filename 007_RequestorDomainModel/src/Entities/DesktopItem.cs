/*
 * Abstract Entity Framework base for an item that belongs to one user through UserProviderKey and
 * can optionally be placed in a DesktopGroup, with an ordering Index and a colour.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public abstract class DesktopItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        [Index]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Nullable, so an item may exist without any group.
        /// </summary>
        [ForeignKey("Group")]
        public int? GroupId { get; set; }

        public virtual DesktopGroup Group { get; set; }

        public int Index { get; set; }

        [MaxLength(32)]
        public string Color { get; set; }
    }
}
