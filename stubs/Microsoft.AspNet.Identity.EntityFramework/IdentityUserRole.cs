// Stand-in for Microsoft.AspNet.Identity.EntityFramework (ASP.NET Identity 2, EF6 storage):
// one row of AspNetUserRoles, linking a user to a role.
namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUserRole<TKey>
    {
        public virtual TKey UserId { get; set; }
        public virtual TKey RoleId { get; set; }
    }
}
