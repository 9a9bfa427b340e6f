using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Principal;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Security;

namespace RequestorWebMVC.Controllers.API.BasicAuthentication
{
    /// <summary>
    /// Runs for every API request. When Basic credentials validate, it sets the principal and then
    /// adjusts the response. Requests without usable credentials pass on unauthenticated.
    /// </summary>
    public class BasicAuthMessageHandler : DelegatingHandler // Handles the request and response. think of it as a filter for every request, and for every response
    {
        private const string BasicAuthResponseHeader = "WWW-Authenticate";
        private const string BasicAuthResponseHeaderValue = "Basic";


        // Facilities the handling of a request or the returning of a response. you can add information, such as to the request.
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            AuthenticationHeaderValue authValue = request.Headers.Authorization;
            // Only the Basic scheme, in any letter case, with a non-blank parameter is parsed. Any
            // other scheme passes through untouched.
            if (authValue != null && string.Equals(authValue.Scheme, BasicAuthResponseHeaderValue, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(authValue.Parameter))
            {
                var credentials = ParseAuthorizationHeader(authValue.Parameter);
                // A malformed header yields null and leaves the request anonymous.
                if (credentials != null)
                {
                    // The lock is static, so principal creation is serialized across all handler
                    // instances. PrincipalProvider must be assigned before requests arrive.
                    lock (lockObj)
                    {
                        var principal = PrincipalProvider.CreatePrincipal(credentials);
                        Thread.CurrentPrincipal = principal; // Thread.CurrentPrincipal.Identity.Name is now set to the properly authenticated user name.
                        request.GetRequestContext().Principal = principal;
                    }
                }
            }

            return base.SendAsync(request, cancellationToken) // Continues to Process Actionfilters (ActionAttributes)
                .ContinueWith(task => { // After the process fulfilled by SendAsync is complete, handle unauthorized result
                    // Result rethrows, wrapped in an AggregateException, if the inner pipeline
                    // faulted.
                    HttpResponseMessage response = task.Result;
                    // The challenge is added only when missing, so a challenge set further down
                    // the pipeline is kept.
                    if (response.StatusCode == HttpStatusCode.Unauthorized
                        && !response.Headers.Contains(BasicAuthResponseHeader))
                    {
                        response.Headers.Add(BasicAuthResponseHeader, BasicAuthResponseHeaderValue);
                    }
                    // Added to every response, whatever its status.
                    response.Headers.Add("Suppress-Redirect", "True");

                    return response;
                }
            );
        }

        /// <summary>
        /// Parses the Authorization header and creates user credentials
        /// </summary>
        private NetworkCredential ParseAuthorizationHeader(string authHeader)
        {
            string[] credentials;
            try
            {
                // Splitting into at most two parts keeps colons in the password: "user:pa:ss"
                // gives "user" and "pa:ss".
                credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authHeader)).Split(new[] { ':' }, 2);
            }
            catch (FormatException)
            {
                return null;
            }

            // An empty user name is rejected; an empty password is accepted here.
            if (credentials.Length != 2 || string.IsNullOrEmpty(credentials[0])) return null;
            string domain = null;
            string username = credentials[0];
            if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active || RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.Active)
            {
                var domainMarkerPosition = username.IndexOf("\\");
                if (domainMarkerPosition != -1 && username.Length > domainMarkerPosition + 1)
                {
                    domain = username.Substring(0, domainMarkerPosition);
                    username = username.Substring(domainMarkerPosition + 1);
                }
            }

            return new NetworkCredential(username, credentials[1], domain);
        }


        public IProvidePrincipal PrincipalProvider { get; set; }
        static object lockObj = new object();
    }
}
