/*
 * Provides Web API authentication results. One builds a bare 401 response that carries the request
 * and a reason phrase. The other runs an inner result and, when that inner result yields 401,
 * appends a WWW-Authenticate challenge. The ChallengeWith extensions replace a challenge context's
 * Result with that wrapper around whatever Result it already held, so they must run after that
 * Result is set. Repeated calls nest wrappers, and the scheme check stops any one scheme from
 * being appended twice.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace RequestorWebMVC.Controllers.OData.BasicAuthentication
{
    public class AddChallengeOnUnauthorizedResult : IHttpActionResult
    {
        public AddChallengeOnUnauthorizedResult(AuthenticationHeaderValue challenge, IHttpActionResult innerResult)
        {
            Challenge = challenge;
            InnerResult = innerResult;
        }

        public AuthenticationHeaderValue Challenge { get; private set; }
        public IHttpActionResult InnerResult { get; private set; }

        public async Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            // The inner result runs first and its response is the one returned, so the challenge
            // only ever adds a header and never changes that response's status or body.
            HttpResponseMessage response = await InnerResult.ExecuteAsync(cancellationToken);

            // Responses other than 401 pass through untouched, so wrapping a successful result
            // adds no header.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                // Only add one challenge per authentication scheme.
                if (!response.Headers.WwwAuthenticate.Any((h) => h.Scheme == Challenge.Scheme))
                {
                    response.Headers.WwwAuthenticate.Add(Challenge);
                }
            }

            return response;
        }

    }

    public class AuthenticationFailureResult : IHttpActionResult
    {
        public AuthenticationFailureResult(string reasonPhrase, HttpRequestMessage request)
        {
            ReasonPhrase = reasonPhrase;
            Request = request;
        }

        public string ReasonPhrase { get; private set; }

        public HttpRequestMessage Request { get; private set; }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(Execute());
        }

        private HttpResponseMessage Execute()
        {
            // A new 401 response is built on every execution, linked to the originating request
            // and carrying the supplied reason phrase.
            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
            response.RequestMessage = Request;
            response.ReasonPhrase = ReasonPhrase;

            return response;
        }
    }

    public static class HttpAuthenticationChallengeContextExtensions
    {
        public static void ChallengeWith(this HttpAuthenticationChallengeContext context, string scheme)
        {
            // Scheme-only challenge, for example "Basic" with no parameter.
            ChallengeWith(context, new AuthenticationHeaderValue(scheme));
        }

        public static void ChallengeWith(this HttpAuthenticationChallengeContext context, string scheme, string parameter)
        {
            ChallengeWith(context, new AuthenticationHeaderValue(scheme, parameter));
        }

        public static void ChallengeWith(this HttpAuthenticationChallengeContext context, AuthenticationHeaderValue challenge)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // The wrapper is built around the current context.Result, so the earlier result still
            // executes and this call has to come after that Result is assigned.
            context.Result = new AddChallengeOnUnauthorizedResult(challenge, context.Result);
        }
    }
}
