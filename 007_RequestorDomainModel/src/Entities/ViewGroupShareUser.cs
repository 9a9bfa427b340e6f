/*
 * Maps one row that shares a view group with a user.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A user a view group is shared with.
    /// </summary>
    public class ViewGroupShareUser
    {
        /// <summary>
        /// UserProviderKey and ViewGroupId form the composite key, so a user is listed at most once
        /// per view group.
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("ViewGroup")]
        public int ViewGroupId { get; set; }

        public virtual ViewGroup ViewGroup { get; set; }
    }
}
