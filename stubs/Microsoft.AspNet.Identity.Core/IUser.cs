// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): what a user and a role
// must offer to the managers and stores.
namespace Microsoft.AspNet.Identity
{
    public interface IUser<out TKey>
    {
        TKey Id { get; }
        string UserName { get; set; }
    }

    public interface IRole<out TKey>
    {
        TKey Id { get; }
        string Name { get; set; }
    }
}
