// Stand-in for Microsoft.AspNet.Identity.EntityFramework (ASP.NET Identity 2, EF6 storage):
// the role entity kept in the AspNetRoles table.
using System.Collections.Generic;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityRole<TKey, TUserRole> : IRole<TKey> where TUserRole : IdentityUserRole<TKey>
    {
        public IdentityRole()
        {
            Users = new List<TUserRole>();
        }

        public TKey Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The user links of this role (AspNetUserRoles rows).
        /// </summary>
        public virtual ICollection<TUserRole> Users { get; private set; }
    }
}
