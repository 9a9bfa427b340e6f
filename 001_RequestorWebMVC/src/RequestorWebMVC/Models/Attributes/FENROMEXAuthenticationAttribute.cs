/*
 * Rejects a webhook request unless its HTTP Basic credentials match the configured webhook name
 * and password. OnAuthorization reads the loaded configuration and the Authorization header, and
 * IsValid decodes and compares them. Setting actionContext.Response stops the action; leaving it
 * unset lets the request through.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Requestor.Application.Core.Config;

namespace RequestorWebMVC.Models.Attributes
{
    /// <summary>
    /// Guards the FENROMEX webhook: the request must carry HTTP Basic credentials equal to the
    /// webhook name and password set in the phone switchboard administration
    /// (FENROMEXConfig.WebHook); otherwise it is answered 401.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class FENROMEXAuthenticationAttribute : AuthorizationFilterAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var webHook = FENROMEXConfig.loadedConfig?.WebHook;
            var authorization = actionContext.Request.Headers.Authorization;

            // A missing configuration or an empty name refuses every request, so the webhook stays
            // closed until a name is set.
            if (webHook == null || string.IsNullOrEmpty(webHook.Name) || !IsValid(authorization, webHook.Name, webHook.Password))
            {
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
                actionContext.Response.Headers.WwwAuthenticate.Add(new AuthenticationHeaderValue("Basic"));
            }
        }

        private static bool IsValid(AuthenticationHeaderValue authorization, string name, string password)
        {
            // Parameter is the Base64 text after the scheme; an empty one cannot hold a name.
            if (authorization == null || !string.Equals(authorization.Scheme, "Basic", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(authorization.Parameter))
            {
                return false;
            }

            string decoded;
            try
            {
                decoded = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Parameter));
            }
            catch (FormatException)
            {
                return false;
            }

            // Splitting at the first colon keeps colons in the password: "hook:a:b" gives the name
            // "hook" and the password "a:b".
            var colonIndex = decoded.IndexOf(':');
            if (colonIndex == -1)
            {
                return false;
            }

            // A null configured password matches only an empty password after the colon.
            return decoded.Substring(0, colonIndex) == name && decoded.Substring(colonIndex + 1) == (password ?? string.Empty);
        }
    }
}
