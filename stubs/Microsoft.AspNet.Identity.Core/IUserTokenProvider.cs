// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): what a UserManager keeps as
// the maker of its users' tokens (the program sets one and asks it for nothing).
namespace Microsoft.AspNet.Identity
{
    public interface IUserTokenProvider<TUser, TKey> where TUser : class, IUser<TKey>
    {
    }
}
