/*
 * Join entity that links a user, by provider key, to an internal group and records whether that
 * member can access others' tickets.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class InternalGroupUser : EntityBase
    {
        /// <summary>
        /// Composite key with InternalGroupId, so a user appears at most once per group.
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), ForeignKey("User"), MaxLength(184)]
        public string UserProviderKey { get; set; }
        public virtual User User { get; set; }
        [Key, Column(Order = 1), ForeignKey("InternalGroup")]
        public int InternalGroupId { get; set; }
        public virtual InternalGroup InternalGroup { get; set; }
        public bool CanAccessOthersTickets { get; set; }
    }
}
