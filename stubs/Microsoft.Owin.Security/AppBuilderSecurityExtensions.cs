// Stand-in for Microsoft.Owin.Security: the application-wide sign-in type that authentication
// middleware signs in under.
using Owin;

namespace Owin
{
    public static class AppBuilderSecurityExtensions
    {
        /// <summary>
        /// Key of the application property that holds the default sign-in type.
        /// </summary>
        public const string DefaultSignInAsAuthenticationTypeKey = "Microsoft.Owin.Security.Constants.DefaultSignInAsAuthenticationType";

        public static void SetDefaultSignInAsAuthenticationType(this IAppBuilder app, string authenticationType)
        {
            app.Properties[DefaultSignInAsAuthenticationTypeKey] = authenticationType;
        }
    }
}
