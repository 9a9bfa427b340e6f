// Stand-in for Microsoft.AspNet.Identity.Owin: the identity objects (database context, user
// manager) kept for one request in its OWIN context, each under a key made from its type.
using Microsoft.Owin;

namespace Microsoft.AspNet.Identity.Owin
{
    public static class OwinContextExtensions
    {
        private const string IdentityKeyPrefix = "AspNet.Identity.Owin:";

        private static string GetKey(System.Type t)
        {
            return IdentityKeyPrefix + t.AssemblyQualifiedName;
        }

        public static T Get<T>(this IOwinContext context)
        {
            return context.Get<T>(GetKey(typeof(T)));
        }

        public static TManager GetUserManager<TManager>(this IOwinContext context)
        {
            return context.Get<TManager>();
        }
    }
}
