// Stand-in for Microsoft.Owin.Host.SystemWeb: the OWIN context of the current System.Web request.
using System.Collections.Generic;
using Microsoft.Owin;
using Microsoft.Owin.Host.SystemWeb;

namespace System.Web
{
    public static class HttpContextBaseExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContextBase context)
        {
            // A null context fails here with NullReferenceException; Microsoft.Owin.Host.SystemWeb
            // checks it first and throws ArgumentNullException.
            var environment = context.Items[OwinEnvironment.HttpContextItemKey] as IDictionary<string, object>;
            if (environment == null)
            {
                throw new InvalidOperationException("No owin.Environment item was found in the context.");
            }
            return new OwinContext(environment);
        }
    }
}
