// Stand-in for Microsoft.AspNet.Identity.EntityFramework: the role store over the EF context's
// AspNetRoles table.
using System;
using System.Data.Entity;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class RoleStore<TRole, TKey, TUserRole> : IRoleStore<TRole, TKey>
        where TRole : IdentityRole<TKey, TUserRole>, new()
        where TUserRole : IdentityUserRole<TKey>, new()
    {
        public RoleStore(DbContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            Context = context;
        }

        public DbContext Context { get; private set; }

        public Task<TRole> FindByNameAsync(string roleName)
        {
            // The library compares upper-cased names, ignoring case; this compares them as they
            // are.
            return Context.Set<TRole>().FirstOrDefaultAsync(r => r.Name == roleName);
        }
    }
}
