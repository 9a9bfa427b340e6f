/*
 * Per-user settings for a view group: an ordering Index and Favorite and Open flags. The key
 * (UserProviderKey, ViewGroupId) allows one row per user per group, and there is no User
 * navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ViewGroupUser
    {
        [Key, Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("ViewGroup")]
        public int ViewGroupId { get; set; }

        public virtual ViewGroup ViewGroup { get; set; }

        public int Index { get; set; }

        public bool Favorite { get; set; }

        public bool Open { get; set; }
    }
}
