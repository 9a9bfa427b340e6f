// Stand-in for Microsoft.AspNet.WebApi.Cors (assembly System.Web.Http.Cors): applies the
// cross-origin policy to every Web API request. A preflight (OPTIONS with
// Access-Control-Request-Method) from an allowed origin is answered at once; other requests from
// an allowed origin get Access-Control-Allow-Origin on their response.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Cors;

namespace System.Web.Http
{
    public static class CorsHttpConfigurationExtensions
    {
        public static void EnableCors(this HttpConfiguration httpConfiguration, EnableCorsAttribute defaultPolicyProvider)
        {
            // Only this global policy is applied here; the real handler also reads [EnableCors]
            // attributes on controllers and actions, which override the default policy.
            httpConfiguration.MessageHandlers.Add(new CorsMessageHandler(defaultPolicyProvider));
        }

        private class CorsMessageHandler : DelegatingHandler
        {
            private readonly EnableCorsAttribute _policy;

            public CorsMessageHandler(EnableCorsAttribute policy)
            {
                _policy = policy;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var origin = request.Headers.Contains("Origin") ? request.Headers.GetValues("Origin").First() : null;
                if (origin == null || !EnableCorsAttribute.Allows(_policy.Origins, origin))
                {
                    // A preflight from an origin outside the policy reaches the controllers in
                    // this stub; the real handler answers it with 400 Bad Request.
                    return await base.SendAsync(request, cancellationToken);
                }
                var allowOrigin = _policy.Origins.Contains("*") ? "*" : origin;
                if (request.Method == HttpMethod.Options && request.Headers.Contains("Access-Control-Request-Method"))
                {
                    var method = request.Headers.GetValues("Access-Control-Request-Method").First();
                    var headers = request.Headers.Contains("Access-Control-Request-Headers")
                        ? request.Headers.GetValues("Access-Control-Request-Headers").SelectMany(h => h.Split(',')).Select(h => h.Trim()).Where(h => h.Length > 0).ToList()
                        : new System.Collections.Generic.List<string>();
                    if (!EnableCorsAttribute.Allows(_policy.Methods, method) || !headers.All(h => EnableCorsAttribute.Allows(_policy.Headers, h)))
                    {
                        return request.CreateResponse(HttpStatusCode.BadRequest);
                    }
                    var preflight = request.CreateResponse(HttpStatusCode.OK);
                    preflight.Headers.Add("Access-Control-Allow-Origin", allowOrigin);
                    preflight.Headers.Add("Access-Control-Allow-Methods", method);
                    if (headers.Any())
                    {
                        preflight.Headers.Add("Access-Control-Allow-Headers", string.Join(",", headers));
                    }
                    return preflight;
                }
                var response = await base.SendAsync(request, cancellationToken);
                response.Headers.Add("Access-Control-Allow-Origin", allowOrigin);
                return response;
            }
        }
    }
}
