// Stand-in for Microsoft.AspNet.Identity.EntityFramework (ASP.NET Identity 2, EF6 storage):
// one row of AspNetUserLogins, an external login (provider and its key) of a user.
namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUserLogin<TKey>
    {
        public virtual string LoginProvider { get; set; }
        public virtual string ProviderKey { get; set; }
        public virtual TKey UserId { get; set; }
    }

    /// <summary>
    /// The login row of users keyed by strings.
    /// </summary>
    public class IdentityUserLogin : IdentityUserLogin<string>
    {
    }
}
