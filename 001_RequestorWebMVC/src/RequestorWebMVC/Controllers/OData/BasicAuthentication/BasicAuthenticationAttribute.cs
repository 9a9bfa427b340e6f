/*
 * Authenticates Web API requests with HTTP Basic credentials. AuthenticateAsync(context) reads the
 * Authorization header, splits it with ExtractUserNameAndPassword and passes user name and
 * password to the abstract AuthenticateAsync that a subclass supplies. The context then gets
 * either a principal or a 401 AuthenticationFailureResult. ChallengeAsync wraps every result in
 * AddChallengeOnUnauthorizedResult, which adds the Basic WWW-Authenticate header to any 401.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Filters;

namespace RequestorWebMVC.Controllers.OData.BasicAuthentication
{
    /// <summary>
    /// HTTP Basic authentication for the OData controllers: reads "Authorization: Basic
    /// base64(user:password)", asks AuthenticateAsync for the principal and answers 401 with a
    /// Basic challenge when there is none.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public abstract class BasicAuthenticationAttribute : Attribute, IAuthenticationFilter
    {
        /// <summary>
        /// Optional realm for the challenge. "OData" gives the parameter realm="OData"; null or
        /// empty gives Basic with no parameter.
        /// </summary>
        public string Realm { get; set; }

        /// <summary>
        /// Part of Web API's IFilter: false tells Web API not to run more than one instance of this
        /// filter.
        /// </summary>
        public virtual bool AllowMultiple
        {
            get { return false; }
        }

        /// <summary>
        /// The principal of a valid user name and password, null otherwise.
        /// </summary>
        protected abstract Task<IPrincipal> AuthenticateAsync(string userName, string password, CancellationToken cancellationToken);

        /// <summary>
        /// There are three outcomes. No header or another scheme sets nothing, so the request goes
        /// on unauthenticated. A bad or empty parameter, or rejected credentials, sets ErrorResult
        /// with a reason phrase. Accepted credentials set Principal.
        /// </summary>
        public async Task AuthenticateAsync(HttpAuthenticationContext context, CancellationToken cancellationToken)
        {
            HttpRequestMessage request = context.Request;
            AuthenticationHeaderValue authorization = request.Headers.Authorization;

            // No credentials, or another scheme: leave it to the other filters.
            if (authorization == null || !string.Equals(authorization.Scheme, "Basic", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (string.IsNullOrEmpty(authorization.Parameter))
            {
                context.ErrorResult = new AuthenticationFailureResult("Missing credentials", request);
                return;
            }

            Tuple<string, string> userNameAndPassword = ExtractUserNameAndPassword(authorization.Parameter);
            if (userNameAndPassword == null)
            {
                context.ErrorResult = new AuthenticationFailureResult("Invalid credentials", request);
                return;
            }

            IPrincipal principal = await AuthenticateAsync(userNameAndPassword.Item1, userNameAndPassword.Item2, cancellationToken);
            if (principal == null)
            {
                context.ErrorResult = new AuthenticationFailureResult("Invalid username or password", request);
            }
            else
            {
                context.Principal = principal;
            }
        }

        /// <summary>
        /// Wraps whatever result the pipeline produced; the challenge is added only when the final
        /// response is 401.
        /// </summary>
        public Task ChallengeAsync(HttpAuthenticationChallengeContext context, CancellationToken cancellationToken)
        {
            context.Result = new AddChallengeOnUnauthorizedResult(
                new AuthenticationHeaderValue("Basic", string.IsNullOrEmpty(Realm) ? null : "realm=\"" + Realm + "\""),
                context.Result);
            return Task.FromResult(0);
        }

        /// <summary>
        /// "user:password" from the base64 parameter; null when it is not valid base64 or has no colon.
        /// </summary>
        private static Tuple<string, string> ExtractUserNameAndPassword(string authorizationParameter)
        {
            string decoded;
            try
            {
                decoded = Encoding.UTF8.GetString(Convert.FromBase64String(authorizationParameter));
            }
            catch (FormatException)
            {
                return null;
            }

            // The split is at the first colon, so a password may contain colons: "a:b:c" gives
            // user "a" and password "b:c", and ":x" gives an empty user name.
            int colonIndex = decoded.IndexOf(':');
            if (colonIndex == -1)
            {
                return null;
            }

            return new Tuple<string, string>(decoded.Substring(0, colonIndex), decoded.Substring(colonIndex + 1));
        }

        /// <summary>
        /// A 401 response carrying the failure reason as its reason phrase and no body.
        /// </summary>
        private class AuthenticationFailureResult : System.Web.Http.IHttpActionResult
        {
            private readonly string reasonPhrase;
            private readonly HttpRequestMessage request;

            public AuthenticationFailureResult(string reasonPhrase, HttpRequestMessage request)
            {
                this.reasonPhrase = reasonPhrase;
                this.request = request;
            }

            public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
            {
                var response = new HttpResponseMessage(HttpStatusCode.Unauthorized)
                {
                    RequestMessage = request,
                    ReasonPhrase = reasonPhrase
                };
                return Task.FromResult(response);
            }
        }

        private class AddChallengeOnUnauthorizedResult : System.Web.Http.IHttpActionResult
        {
            private readonly AuthenticationHeaderValue challenge;
            private readonly System.Web.Http.IHttpActionResult innerResult;

            public AddChallengeOnUnauthorizedResult(AuthenticationHeaderValue challenge, System.Web.Http.IHttpActionResult innerResult)
            {
                this.challenge = challenge;
                this.innerResult = innerResult;
            }

            /// <summary>
            /// The inner result runs first; a 401 gets the challenge unless the same header value
            /// is already there.
            /// </summary>
            public async Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
            {
                HttpResponseMessage response = await innerResult.ExecuteAsync(cancellationToken);
                if (response.StatusCode == HttpStatusCode.Unauthorized && !response.Headers.WwwAuthenticate.Contains(challenge))
                {
                    response.Headers.WwwAuthenticate.Add(challenge);
                }
                return response;
            }
        }
    }
}
