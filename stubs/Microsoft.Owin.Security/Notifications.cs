// Stand-in for Microsoft.Owin.Security (notifications): what an authentication middleware hands to
// the application's handlers at each step of a sign-in.
using System;
using Microsoft.Owin;

namespace Microsoft.Owin.Security.Notifications
{
    public class BaseNotification<TOptions>
    {
        protected BaseNotification(IOwinContext context, TOptions options)
        {
            OwinContext = context;
            Options = options;
        }

        public IOwinContext OwinContext { get; private set; }

        public TOptions Options { get; private set; }

        public IOwinRequest Request
        {
            get { return OwinContext.Request; }
        }

        public IOwinResponse Response
        {
            get { return OwinContext.Response; }
        }

        /// <summary>
        /// This stub's body is empty; in Microsoft.Owin.Security it marks the notification as
        /// handled, so the middleware stops its own processing of the request.
        /// </summary>
        public void HandleResponse()
        {
        }
    }

    public class AuthenticationFailedNotification<TMessage, TOptions> : BaseNotification<TOptions>
    {
        public AuthenticationFailedNotification(IOwinContext context, TOptions options) : base(context, options)
        {
        }

        public Exception Exception { get; set; }
    }

    public class SecurityTokenValidatedNotification<TMessage, TOptions> : BaseNotification<TOptions>
    {
        public SecurityTokenValidatedNotification(IOwinContext context, TOptions options) : base(context, options)
        {
        }

        public AuthenticationTicket AuthenticationTicket { get; set; }
    }

    public class RedirectToIdentityProviderNotification<TMessage, TOptions> : BaseNotification<TOptions>
    {
        public RedirectToIdentityProviderNotification(IOwinContext context, TOptions options) : base(context, options)
        {
        }
    }
}
