using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// The last counted number of tickets of a view for a user, in the archive or not (table
    /// ViewUserTicketsCountCache).
    /// </summary>
    [Table("ViewUserTicketsCountCache")]
    public class ViewUserTicketsCountCache : EntityBase
    {
        [Key, Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key, Column(Order = 1)]
        public bool Archive { get; set; }

        [Key, Column(Order = 2)]
        [ForeignKey(nameof(View))]
        public int ViewId { get; set; }
        public virtual View View { get; set; }

        [Column("TicketsCount")]
        public int? Count { get; set; }

        [Column("LastModified")]
        public DateTime? UpdatedUtc { get; set; }
    }
}
