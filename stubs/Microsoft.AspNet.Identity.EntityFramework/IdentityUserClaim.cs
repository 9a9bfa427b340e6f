// Stand-in for Microsoft.AspNet.Identity.EntityFramework (ASP.NET Identity 2, EF6 storage):
// one row of AspNetUserClaims, a claim kept for a user.
namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUserClaim<TKey>
    {
        public virtual int Id { get; set; }
        public virtual TKey UserId { get; set; }
        public virtual string ClaimType { get; set; }
        public virtual string ClaimValue { get; set; }
    }

    /// <summary>
    /// The claim row of users keyed by strings.
    /// </summary>
    public class IdentityUserClaim : IdentityUserClaim<string>
    {
    }
}
