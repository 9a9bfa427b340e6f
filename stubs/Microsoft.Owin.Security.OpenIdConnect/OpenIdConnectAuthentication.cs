// Stand-in for Microsoft.Owin.Security.OpenIdConnect: sign-in through an OpenID Connect service
// (Azure AD). That service can't be reached here, so this is a plain stand-in: the middleware
// keeps its options and passes every request on; no sign-in request is sent and no token comes
// back, so the notifications are never raised.
using System;
using System.Threading.Tasks;
using Microsoft.Owin;
using Microsoft.Owin.Security.Notifications;
using Microsoft.Owin.Security.OpenIdConnect;

namespace Microsoft.Owin.Security.OpenIdConnect
{
    public static class OpenIdConnectAuthenticationDefaults
    {
        public const string AuthenticationType = "OpenIdConnect";
    }

    public class OpenIdConnectAuthenticationOptions
    {
        public OpenIdConnectAuthenticationOptions()
        {
            AuthenticationType = OpenIdConnectAuthenticationDefaults.AuthenticationType;
            Notifications = new OpenIdConnectAuthenticationNotifications();
        }

        public string AuthenticationType { get; set; }
        public string ClientId { get; set; }
        public string Authority { get; set; }
        public string RedirectUri { get; set; }
        public string PostLogoutRedirectUri { get; set; }
        public string SignInAsAuthenticationType { get; set; }
        public OpenIdConnectAuthenticationNotifications Notifications { get; set; }
    }

    /// <summary>
    /// The application's handlers; the message type stays open (object), as no protocol message
    /// is ever exchanged here.
    /// </summary>
    public class OpenIdConnectAuthenticationNotifications
    {
        public Func<AuthenticationFailedNotification<object, OpenIdConnectAuthenticationOptions>, Task> AuthenticationFailed { get; set; }
        public Func<SecurityTokenValidatedNotification<object, OpenIdConnectAuthenticationOptions>, Task> SecurityTokenValidated { get; set; }
        public Func<RedirectToIdentityProviderNotification<object, OpenIdConnectAuthenticationOptions>, Task> RedirectToIdentityProvider { get; set; }
    }

    public class OpenIdConnectAuthenticationMiddleware : OwinMiddleware
    {
        public OpenIdConnectAuthenticationMiddleware(OwinMiddleware next, OpenIdConnectAuthenticationOptions options) : base(next)
        {
            Options = options;
        }

        public OpenIdConnectAuthenticationOptions Options { get; private set; }

        public override Task Invoke(IOwinContext context)
        {
            return Next.Invoke(context);
        }
    }
}

namespace Owin
{
    public static class OpenIdConnectAuthenticationExtensions
    {
        /// <summary>
        /// Adds the middleware; it signs in under the application's default sign-in type unless
        /// the options name another.
        /// </summary>
        public static IAppBuilder UseOpenIdConnectAuthentication(this IAppBuilder app, OpenIdConnectAuthenticationOptions openIdConnectOptions)
        {
            if (string.IsNullOrEmpty(openIdConnectOptions.SignInAsAuthenticationType))
            {
                object signInAs;
                app.Properties.TryGetValue(AppBuilderSecurityExtensions.DefaultSignInAsAuthenticationTypeKey, out signInAs);
                openIdConnectOptions.SignInAsAuthenticationType = signInAs as string;
            }
            return app.Use(typeof(OpenIdConnectAuthenticationMiddleware), openIdConnectOptions);
        }
    }
}
