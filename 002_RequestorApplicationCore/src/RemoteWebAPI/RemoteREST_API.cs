/*
 * Builds and sends REST calls over HttpClient and turns their responses into typed objects or raw
 * streams. A derived API class supplies a base URI and a content serializer (JSON or form-encoded)
 * once, then calls ProcessAPIRequestAsync for each request. That method has GetAPIResponseAsync
 * serialize the body, attach Accept, authorization, signature and custom headers, and merge the
 * path and query onto the base URI through HttpUtility. Headers come from one of three
 * IRequestHeaders classes, each filling only the members its scheme needs and leaving the rest
 * null so they are skipped. Transport, parsing and status failures are wrapped in
 * RemoteWebApiException types and passed to the overridable ProcessWebApiException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Requestor.Application.Core.RemoteWebAPI.Exceptions;

namespace Requestor.Application.Core.RemoteWebAPI
{
    /// <summary>
    /// Converts between a URI query and a string dictionary in both directions; AssembleUri uses
    /// the pair to merge the base URI's query with per-request parameters.
    /// </summary>
    internal static class HttpUtility
    {
        /// <summary>
        /// Starting size of the StringBuilder in QueryToString; the builder grows past it as
        /// needed, so it only affects allocations.
        /// </summary>
        private const int InitialCapacity = 50;
        /// <summary>
        /// Parses a query string into a Dictionary.
        /// </summary>
        public static Dictionary<string, string> ParseQueryString(Uri uri)
        {
            // Uri.Query holds the leading '?' or is empty; for an empty query IndexOf returns -1,
            // so the substring starts at 0 and yields an empty string, which the split below turns
            // into no pairs.
            var queryString = uri.Query.Substring(uri.Query.IndexOf('?') + 1);
            // Only fragments with exactly one '=' survive: "?a=1&b=x%20y&c&d=e=f" yields {a: "1",
            // b: "x y"}, dropping c and d. Keys and values are unescaped, and a repeated key makes
            // ToDictionary throw ArgumentException.
            return queryString.Split('&')
                .Select(o => o.Split('='))
                .Where(items => items.Count() == 2)
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]),
                              pair => Uri.UnescapeDataString(pair[1]));
        }
        /// <summary>
        /// Converts a Dictionary into a query string.
        /// </summary>
        public static string QueryToString(Dictionary<string, string> query)
        {
            StringBuilder uriString = new StringBuilder(InitialCapacity);
            int i = 0;
            foreach (KeyValuePair<string, string> pair in query)
            {
                // Only the value is escaped and the key is written as given, so {a: "1", b: "x y"}
                // becomes "a=1&b=x%20y".
                uriString.Append(pair.Key + "=" + Uri.EscapeDataString(pair.Value));
                // The counter puts '&' between pairs but not after the last one; an empty
                // dictionary yields an empty string.
                if (++i < query.Count)
                    uriString.Append('&');
            }
            return uriString.ToString();
        }
    }
    /// <summary>
    /// Provides JSON serialization for REST API message.
    /// </summary>
    public class RequestJsonSerializer : IRequestContentSerializer
    {
        /// <summary>
        /// One shared instance, returned as the Accept header value whenever a request carries
        /// content.
        /// </summary>
        private static readonly MediaTypeWithQualityHeaderValue _mediaType =
            new MediaTypeWithQualityHeaderValue(MediaTypeString);

        private const string MediaTypeString = "application/json";

        public MediaTypeWithQualityHeaderValue MediaType
        {
            get { return _mediaType; }
        }

        public HttpContent SerializeContent(object content)
        {
            // The body is the Newtonsoft JSON text of the object, encoded as UTF-8 and labelled
            // application/json.
            return new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, MediaTypeString);
        }
    }
    /// <summary>
    /// Provides application/x-www-form-urlencoded serialization for REST API message.
    /// </summary>
    public class RequestFormUrlEncodedSerializer : IRequestContentSerializer
    {
        private static readonly MediaTypeWithQualityHeaderValue _mediaType =
           new MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded");

        public MediaTypeWithQualityHeaderValue MediaType
        {
            get { return _mediaType; }
        }

        public HttpContent SerializeContent(object content)
        {
            IList<KeyValuePair<string, string>> valuesAsKeyValuePairs = new List<KeyValuePair<string, string>>();
            // Every public instance property becomes one form field holding its ToString text. A
            // property whose value is null is left out.
            PropertyInfo[] properties = content.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo propertyInfo in properties)
            {
                object value = propertyInfo.GetValue(content);
                if (value != null)
                    valuesAsKeyValuePairs.Add(new KeyValuePair<string, string>(propertyInfo.Name, value.ToString()));
            }

            // FormUrlEncodedContent percent-encodes each name and value and joins the pairs with
            // '&'.
            return new FormUrlEncodedContent(valuesAsKeyValuePairs);
        }
    }
    /// <summary>
    /// Parses and assemles request headers for Basic Auth.
    /// </summary>
    public class BasicAuthRequestHeaders : IRequestHeaders
    {
        public BasicAuthRequestHeaders(string userName, string password)
        {
            // The credential is the UTF-8 text "user:password" in Base64; user "a" with password
            // "b" gives the header "Basic YTpi".
            AuthHeaderValue =
                new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", userName, password))));
        }

        public virtual AuthenticationHeaderValue AuthHeaderValue { get; }
        /// <summary>
        /// Never assigned here, so this and CustomHeaders stay null and GetAPIResponseAsync adds no
        /// signature or custom headers.
        /// </summary>
        public virtual string XHubSignatureKey { get; }
        public virtual IEnumerable<KeyValuePair<string, string>> CustomHeaders { get; }
    }
    /// <summary>
    /// Parses and assemles request headers for X-Hub Signature.
    /// </summary>
    public class XHubSignatureRequestHeaders : IRequestHeaders
    {
        public XHubSignatureRequestHeaders(string key)
        {
            // The key is only used to sign request bodies; AuthHeaderValue is null, so no
            // Authorization header is sent.
            XHubSignatureKey = key;
        }

        public virtual AuthenticationHeaderValue AuthHeaderValue => null;
        public virtual string XHubSignatureKey { get; }
        public virtual IEnumerable<KeyValuePair<string, string>> CustomHeaders { get; }
    }
    /// <summary>
    /// Parses and assemles request headers for OAuth2.
    /// </summary>
    public class OAuthRequestHeaders : IRequestHeaders
    {
        public OAuthRequestHeaders(string token)
        {
            // The token is sent as given after "Bearer"; the signature key and custom headers stay
            // null.
            AuthHeaderValue = new AuthenticationHeaderValue("Bearer", token);
        }

        public virtual AuthenticationHeaderValue AuthHeaderValue { get; }
        public virtual string XHubSignatureKey { get; }
        public virtual IEnumerable<KeyValuePair<string, string>> CustomHeaders { get; }
    }
    /// <summary>
    /// This is a base class for each API provider that is responsible for handling assembling HTTP requests, reading output, and parsing the output.
    /// This class provides common functionlaity that is inherited by the specific API provider classes.
    /// </summary>
    public abstract class RemoteREST_API
    {
        /// <summary>
        /// GetAPIResponseAsync maps each member to one HttpClient call; only Post and Put send a
        /// body.
        /// </summary>
        public enum RequestMethod
        {
            Get,
            Post,
            Put,
            Delete
        }

        /// <summary>
        /// Base URI that AssembleUri appends each request path to; any query it already holds is
        /// kept and merged with the request's parameters.
        /// </summary>
        protected readonly string _baseUri;
        /// <summary>
        /// Used only when a request has content, both to encode the body and to supply the Accept
        /// header.
        /// </summary>
        protected readonly IRequestContentSerializer _contentSerializer;

        protected RemoteREST_API(string baseUri, IRequestContentSerializer contentSerializer)
        {
            _baseUri = baseUri;
            _contentSerializer = contentSerializer;
        }

        private Uri AssembleUri(string path, IDictionary<string, string> queryParams)
        {
            UriBuilder uriBuilder = new UriBuilder(_baseUri);
            if (!uriBuilder.Path.EndsWith("/"))
                uriBuilder.Path += "/";

            uriBuilder.Path += path;

            // Merge request URI query params and our own.
            Dictionary<string, string> query = HttpUtility.ParseQueryString(uriBuilder.Uri);
            if (queryParams != null)
            {
                foreach (KeyValuePair<string, string> pair in queryParams)
                    query.Add(pair.Key, pair.Value);
            }

            // Setting Query replaces the whole query, which is why the base URI's own parameters
            // were parsed into the dictionary first.
            uriBuilder.Query = HttpUtility.QueryToString(query);

            return uriBuilder.Uri;
        }

        /// <summary>
        /// Returns the 20-byte HMAC-SHA1 of dataToSign keyed by keyBody; the algorithm object is
        /// disposed after this single use.
        /// </summary>
        private static byte[] SignWithHmac(byte[] dataToSign, byte[] keyBody)
        {
            using (var hmacAlgorithm = new HMACSHA1(keyBody))
                return hmacAlgorithm.ComputeHash(dataToSign);
        }

        /// <summary>
        /// Writes two lowercase hex digits per byte, so byte 10 becomes "0a" and a 20-byte HMAC
        /// becomes 40 characters.
        /// </summary>
        private static string ConvertToHexadecimal(IEnumerable<byte> bytes)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var b in bytes)
                builder.Append(b.ToString("x2"));
            return builder.ToString();
        }

        /// <summary>
        /// Common logic for assembling request
        /// </summary>
        protected async Task<HttpResponseMessage> GetAPIResponseAsync(RequestMethod requestMethod, string path, IDictionary<string, string> queryParams, IRequestHeaders headers, object content)
        {
            // A new HttpClient is created and disposed for each call, so the default headers set
            // below apply to this request only.
            using (HttpClient httpClient = new HttpClient())
            {
                HttpContent encodedContent = null;
                // Null content leaves encodedContent null and adds no Accept header. Get and
                // Delete never send a body, yet any content given with them still sets Accept and
                // can trigger the signature.
                if (content != null)
                {
                    encodedContent = _contentSerializer.SerializeContent(content);
                    httpClient.DefaultRequestHeaders.Accept.Add(_contentSerializer.MediaType);
                }

                if (headers != null)
                {
                    // Assigned even when null, which leaves the Authorization header unset for
                    // signature-only headers.
                    httpClient.DefaultRequestHeaders.Authorization = headers.AuthHeaderValue;
                    // The signature is HMAC-SHA1 over the serialized body text read back from
                    // encodedContent, sent as "sha1=" plus lowercase hex. It is skipped without
                    // content because encodedContent would then be null.
                    if (headers.XHubSignatureKey != null && content != null)
                        httpClient.DefaultRequestHeaders.Add("X-Hub-Signature", "sha1=" + ConvertToHexadecimal(SignWithHmac(Encoding.UTF8.GetBytes(await encodedContent.ReadAsStringAsync()), Encoding.UTF8.GetBytes(headers.XHubSignatureKey))));

                    if (headers.CustomHeaders != null)
                        foreach (var pair in headers.CustomHeaders)
                            httpClient.DefaultRequestHeaders.Add(pair.Key, pair.Value);
                }

                Uri uri = AssembleUri(path, queryParams);

                switch (requestMethod)
                {
                    case RequestMethod.Get:
                        return await httpClient.GetAsync(uri).ConfigureAwait(false);
                    case RequestMethod.Post:
                        return await httpClient.PostAsync(uri, encodedContent).ConfigureAwait(false);
                    case RequestMethod.Put:
                        return await httpClient.PutAsync(uri, encodedContent).ConfigureAwait(false);
                    case RequestMethod.Delete:
                        return await httpClient.DeleteAsync(uri).ConfigureAwait(false);
                }
            }
            // Reached only for a RequestMethod value outside the four named members, such as a
            // cast integer.
            throw new ArgumentException("Unknown request type.");
        }

        /// <summary>
        /// Common logic for for processing a request - trigger assembling of request, make API call, and process responses.
        /// </summary>
        protected async Task<object> ProcessAPIRequestAsync(RequestMethod requestMethod, string path, IDictionary<string, string> queryParams, IRequestHeaders authRequest, object content = null, Stream rawOutput = null)
        {
            // With object as TResult, Newtonsoft returns a JObject, JArray or primitive value
            // rather than a typed model.
            return await ProcessAPIRequestAsync<object>(requestMethod, path, queryParams, authRequest, content, rawOutput).ConfigureAwait(false);
        }

        /// <summary>
        /// Common logic for for processing a request - trigger assembling of request, make API call, and process responses - return specific type.
        /// </summary>
        protected async Task<TResult> ProcessAPIRequestAsync<TResult>(RequestMethod requestMethod, string path, IDictionary<string, string> queryParams, IRequestHeaders authRequest, object content = null, Stream rawOutput = null) where TResult : class
        {
            // Declared outside the try so the finally block can dispose it whichever branch runs.
            HttpResponseMessage response = null;
            try
            {
                response = await GetAPIResponseAsync(requestMethod, path, queryParams, authRequest, content).ConfigureAwait(false);
                if (response.IsSuccessStatusCode)
                {
                    // With rawOutput the body is copied into the caller's stream and the method
                    // falls through to return null. Otherwise the body is deserialized into
                    // TResult, and an empty body gives null.
                    if (rawOutput != null)
                        await response.Content.CopyToAsync(rawOutput).ConfigureAwait(false);
                    else
                        return JsonConvert.DeserializeObject<TResult>(
                            await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
                else
                    ProcessWebApiException(RemoteWebApiResponseExceptionFactory(path, queryParams, response));
            }
            catch (HttpRequestException ex)
            {
                // Transport failures are wrapped together with the path and query. Other
                // exceptions, such as TaskCanceledException on a timeout, pass through unwrapped.
                ProcessWebApiException(new RemoteWebApiException(path, queryParams, "REST API request failed.", ex));
            }
            catch (JsonException ex)
            {
                // Covers malformed JSON, or JSON that does not fit TResult, in a success response.
                ProcessWebApiException(new RemoteWebApiException(path, queryParams, "REST API response parsing failed.", ex));
            }
            finally
            {
                // Both the copy and the deserialization are awaited inside the try, so the
                // response is disposed only after they finish.
                response?.Dispose();
            }
            // No exception, but also no valid response
            return null;
        }

        /// <summary>
        /// Factory creating specific type of web response exception
        /// </summary>
        protected virtual RemoteWebApiResponseException RemoteWebApiResponseExceptionFactory(string path, IDictionary<string, string> queryParams, HttpResponseMessage response)
        {
            // Override point for a provider-specific exception. ProcessAPIRequestAsync disposes
            // the response once it finishes, so anything needed from it must be read here.
            return new RemoteWebApiResponseException(path, queryParams, response);
        }
        /// <summary>
        /// Process exceptions appearing during web REST API call.
        /// </summary>
        protected virtual void ProcessWebApiException(RemoteWebApiException ex)
        {
            // The base version rethrows every error; an override that returns without throwing
            // makes ProcessAPIRequestAsync return null.
            throw ex;
        }
    }
}
