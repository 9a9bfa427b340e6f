using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Requestor.Application.Core.Chat.Facebook;

namespace RequestorWebMVC.Models.Attributes
{
    /// <summary>
    /// Guards the Facebook messenger endpoints: the request body must be signed with the app
    /// secret, as Facebook signs its webhook calls (header X-Hub-Signature: "sha1=" and the hex
    /// HMAC-SHA1 of the body); otherwise it is answered 403.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class FacebookAuthorizeAttribute : AuthorizationFilterAttribute
    {
        private const string SignatureHeader = "X-Hub-Signature";
        private const string SignaturePrefix = "sha1=";

        public override void OnAuthorization(HttpActionContext actionContext)
        {
            var request = actionContext.Request;
            var signature = request.Headers.Contains(SignatureHeader) ? request.Headers.GetValues(SignatureHeader).FirstOrDefault() : null;

            if (signature == null || !signature.StartsWith(SignaturePrefix, StringComparison.OrdinalIgnoreCase))
            {
                actionContext.Response = request.CreateResponse(HttpStatusCode.Forbidden);
                return;
            }

            // The content is buffered here, so the action's model binding still reads the body.
            var body = request.Content.ReadAsByteArrayAsync().Result;
            string expected;
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(FacebookAppSettings.AppSercet)))
            {
                expected = string.Concat(hmac.ComputeHash(body).Select(b => b.ToString("x2")));
            }

            if (!string.Equals(signature.Substring(SignaturePrefix.Length), expected, StringComparison.OrdinalIgnoreCase))
            {
                actionContext.Response = request.CreateResponse(HttpStatusCode.Forbidden);
            }
        }
    }
}
