/*
 * Calls the Facebook Graph API over HTTP and maps the JSON replies onto the nested result types.
 * Each public operation builds a path, optional query values, an optional bearer token and an
 * optional body, then hands them to ProcessAPIRequestAsync. That method gets the raw response from
 * GetAPIResponseAsync and either deserializes it or records a failure. Failures are caught rather
 * than rethrown: the call yields null and writes a log line to LastError and to Logs, with secret
 * query values masked by ComposeQueryParamsLog. LastError is instance state, so it holds only the
 * most recent failure message.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using Logs = Requestor.Application.Core.Log.Logs;

namespace Requestor.Application.Core.Facebook
{
    public class Graph_API
    {
        /// <summary>
        /// Selects the HTTP verb in GetAPIResponseAsync. Any value outside these four reaches its
        /// default branch, and the resulting exception is logged as a failure.
        /// </summary>
        public enum RequestType
        {
            Get,
            Post,
            Put,
            Delete
        }

        /// <summary>
        /// Every request path is appended to this base address. Its path part is /v5.0/, so a path
        /// such as me/accounts ends up as /v5.0/me/accounts.
        /// </summary>
        const string ApiRoot = "https://graph.facebook.com/v5.0/";

        /// <summary>
        /// Query keys whose values are replaced with *** in logged messages. Matching ignores case,
        /// so Access_Token is masked too.
        /// </summary>
        static readonly HashSet<string> SensitiveQueryParams = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "client_secret",
            "access_token",
            "fb_exchange_token",
            "code"
        };

        /// <summary>
        /// Set by ProcessAPIRequestAsync when a request fails. A successful call leaves it
        /// unchanged, so an earlier failure stays visible until ClearLastError runs.
        /// </summary>
        public string LastError { get; private set; }

        #region Error handling

        public void ClearLastError()
        {
            LastError = null;
        }

        #endregion

        /// <summary>
        /// Json.NET keeps the member names of anonymous objects, so subscribed_fields stays
        /// subscribed_fields in the JSON sent as UTF-8 application/json.
        /// </summary>
        private StringContent SerializeContent(object obj)
        {
            return new StringContent(JsonConvert.SerializeObject(obj), System.Text.Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// Sends one request and returns the response still undisposed, for the caller to read and
        /// dispose. The HttpClient itself is created and disposed on each call.
        /// </summary>
        async Task<HttpResponseMessage> GetAPIResponseAsync(RequestType requestType, string path, string accessToken, IDictionary<string, string> queryParams, object content)
        {
            // This check runs before any client is created, so a GET with a body fails at once
            // with ArgumentException, which ProcessAPIRequestAsync turns into a logged failure.
            if (requestType == RequestType.Get && content != null)
            {
                throw new ArgumentException("Content cannot be set for GET.");
            }
            using (var httpClient = new HttpClient())
            {
                // With no token, no Authorization header is sent, as in the token-exchange calls
                // that pass their credentials as query values instead.
                if (accessToken != null)
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                }
                var uriBuilder = new UriBuilder(ApiRoot);
                // Appending keeps the version segment of the root path instead of replacing it.
                uriBuilder.Path += path;
                // The root has no query, so this starts as an empty dictionary and the caller's
                // values become its only entries.
                var query = HttpUtility.ParseQueryString(uriBuilder.Uri);
                if (queryParams != null)
                {
                    // Dictionary.Add throws on a repeated key, but the starting dictionary is
                    // empty and queryParams is itself a dictionary, so keys cannot repeat here.
                    queryParams.ToList().ForEach(p => { query.Add(p.Key, p.Value); });
                }
                // The nested HttpUtility below is used here rather than System.Web's, because the
                // nested class name takes precedence inside Graph_API.
                uriBuilder.Query = (HttpUtility.QueryToString(query));
                HttpContent httpContent = null;
                if (content != null)
                {
                    httpContent = SerializeContent(content);
                }
                switch (requestType)
                {
                    case RequestType.Get:
                        return await httpClient.GetAsync(uriBuilder.Uri).ConfigureAwait(false);
                    case RequestType.Post:
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded"));
                        return await httpClient.PostAsync(uriBuilder.Uri, httpContent).ConfigureAwait(false);
                    case RequestType.Put:
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded"));
                        return await httpClient.PutAsync(uriBuilder.Uri, httpContent).ConfigureAwait(false);
                    // For DELETE, any serialized content is not sent.
                    case RequestType.Delete:
                        return await httpClient.DeleteAsync(uriBuilder.Uri).ConfigureAwait(false);
                    default:
                        throw new ArgumentException("Unknown request type.");
                }
            }
        }

        /// <summary>
        /// Untyped form of the generic call. Deserializing as object yields Json.NET tokens, such
        /// as a JObject for a JSON object.
        /// </summary>
        protected async Task<object> ProcessAPIRequestAsync(RequestType requestType, string path, string accessToken, IDictionary<string, string> queryParams = null, object content = null, System.IO.Stream rawOutput = null)
        {
            return await ProcessAPIRequestAsync<object>(requestType, path, accessToken, queryParams, content, rawOutput).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the body deserialized as T, or null in three cases: a non-success status, any
        /// caught exception, or a rawOutput stream, into which the body is copied unparsed.
        /// </summary>
        protected async Task<T> ProcessAPIRequestAsync<T>(RequestType requestType, string path, string accessToken, IDictionary<string, string> queryParams = null, object content = null, System.IO.Stream rawOutput = null)
            where T : class
        {
            HttpResponseMessage response = null;
            try
            {
                response = await GetAPIResponseAsync(requestType, path, accessToken, queryParams, content).ConfigureAwait(false);
                if (response.IsSuccessStatusCode)
                {
                    if (rawOutput != null)
                    {
                        await response.Content.CopyToAsync(rawOutput).ConfigureAwait(false);
                        return null;
                    }
                    // The body is read fully before the finally block disposes the response. A
                    // body that does not parse as T throws, and the catch below logs it as a
                    // failure.
                    return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
                // For a non-success status, the log line holds the status, the reason phrase and
                // the Graph error message when the body carries one.
                LastError = ComposeAPILog(response, path, queryParams);
                Logs.AddErrorLog(LastError);
            }
            catch (Exception ex)
            {
                LastError = ComposeAPIErrorLog(ex, path, queryParams);
                Logs.AddErrorLog(LastError);
            }
            finally
            {
                // The response is null when GetAPIResponseAsync threw before returning, hence the
                // conditional dispose.
                response?.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Blocks while reading the body. A body with no error object leaves the parentheses empty,
        /// e.g. Graph API (me/accounts): BadRequest - Bad Request ().
        /// </summary>
        static string ComposeAPILog(HttpResponseMessage response, string path, IDictionary<string, string> queryParams)
        {
            string message;
            try
            {
                message = JsonConvert.DeserializeObject<ErrorResult>(response.Content.ReadAsStringAsync().Result).Error?.Message;
            }
            catch (JsonException ex)
            {
                // A body that is not JSON puts the parser's message in place of the Graph message.
                message = ex.Message;
            }
            return $"Graph API ({path}{ComposeQueryParamsLog(queryParams)}): {response.StatusCode} - {response.ReasonPhrase} ({message})";
        }

        /// <summary>
        /// Builds the exception's message, adds the error code of a System.Web HttpException and
        /// the inner exception's message, e.g. Graph API (me/accounts): msg {inner msg }.
        /// </summary>
        static string ComposeAPIErrorLog(Exception ex, string path, IDictionary<string, string> queryParams)
        {
            string message = ex.Message;
            if (ex is HttpException httpEx)
            {
                message += " (" + httpEx.ErrorCode + " )";
            }
            if (ex.InnerException != null)
            {
                message += " {" + ex.InnerException.Message + " }";
            }
            return $"Graph API ({path}{ComposeQueryParamsLog(queryParams)}): {message}";
        }

        /// <summary>
        /// Each pair is wrapped in semicolons, so {client_id: 42, code: xyz} gives
        /// ;client_id:42;;code:***; with code masked. Null or empty input gives an empty string.
        /// </summary>
        static string ComposeQueryParamsLog(IDictionary<string, string> queryParams)
        {
            var queryParamsStr = new System.Text.StringBuilder();
            if (queryParams != null)
            {
                foreach (var p in queryParams)
                {
                    var value = SensitiveQueryParams.Contains(p.Key) ? "***" : p.Value;
                    queryParamsStr.Append(";" + p.Key + ":" + value + ";");
                }
            }
            return queryParamsStr.ToString();
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison with the configured app id, so null gives false.
        /// </summary>
        public static bool ClientIdMatch(string clientId)
        {
            return clientId == FacebookAppSettings.ClientId;
        }

        /// <summary>
        /// Requests a token for an authorization code, passing app id, secret, redirect URI and
        /// code as query values with no bearer header. client_secret and code are masked in any
        /// failure log.
        /// </summary>
        public async Task<AccessTokenResult> GetAccessToken(string redirectUri, string code)
        {
            IDictionary<string, string> queryParams = new Dictionary<string, string>(4);
            queryParams["client_id"] = FacebookAppSettings.ClientId;
            queryParams["client_secret"] = FacebookAppSettings.AppSercet;
            queryParams["redirect_uri"] = redirectUri;
            queryParams["code"] = code;
            return await ProcessAPIRequestAsync<AccessTokenResult>(RequestType.Get, "oauth/access_token", null, queryParams).ConfigureAwait(false);
        }

        /// <summary>
        /// Same endpoint, but trades an existing token through grant_type fb_exchange_token. The
        /// token passed in is masked in logs.
        /// </summary>
        public async Task<AccessTokenResult> GetAccessToken(string accessToken)
        {
            IDictionary<string, string> queryParams = new Dictionary<string, string>(4);
            queryParams["client_id"] = FacebookAppSettings.ClientId;
            queryParams["client_secret"] = FacebookAppSettings.AppSercet;
            queryParams["grant_type"] = "fb_exchange_token";
            queryParams["fb_exchange_token"] = accessToken;
            return await ProcessAPIRequestAsync<AccessTokenResult>(RequestType.Get, "oauth/access_token", null, queryParams).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches me/accounts with the user token as bearer. Each returned Page carries its own
        /// AccessToken.
        /// </summary>
        public async Task<AccoutsResult> Accounts(string userAccessToken)
        {
            return await ProcessAPIRequestAsync<AccoutsResult>(RequestType.Get, "me/accounts", userAccessToken).ConfigureAwait(false);
        }

        /// <summary>
        /// POSTs JSON such as {"subscribed_fields":["messages"]} to {pageId}/subscribed_apps, with
        /// the page token as bearer.
        /// </summary>
        public async Task<SubscribeAppsResult> SubscribedApps(string pageId, string pageAccessToken, IEnumerable<string> subscribedFields)
        {
            return await ProcessAPIRequestAsync<SubscribeAppsResult>(RequestType.Post, pageId + "/subscribed_apps", pageAccessToken,
                content: new { subscribed_fields = subscribedFields }).ConfigureAwait(false);
        }

        /// <summary>
        /// Same path as SubscribedApps, sent as DELETE with no body.
        /// </summary>
        public async Task<UnsubscribeAppsResult> UnsubscribedApps(string pageId, string pageAccessToken)
        {
            return await ProcessAPIRequestAsync<UnsubscribeAppsResult>(RequestType.Delete, pageId + "/subscribed_apps", pageAccessToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The path is the PSID itself, so the URL is /v5.0/{psid}?fields=... The page token goes
        /// both in the Authorization header and in the access_token query value, which logs mask.
        /// </summary>
        public async Task<UserProfileResult> UserProfile(string psid, string pageAccessToken)
        {
            var queryParams = new Dictionary<string, string>
            {
                { "fields", "first_name,last_name,profile_pic" },
                { "access_token", pageAccessToken }
            };
            return await ProcessAPIRequestAsync<UserProfileResult>(RequestType.Get, psid, pageAccessToken, queryParams).ConfigureAwait(false);
        }

        /// <summary>
        /// Serializes to {"recipient":{"id":...},"message":{"text":...,"attachment":...}}. With
        /// Json.NET defaults, a null text or attachment is written as null rather than left out.
        /// </summary>
        public async Task<MessageResult> SendMessage(string recipientId, string text, Attachment attachment, string pageAccessToken)
        {
            var content = new
            {
                recipient = new Recipient { Id = recipientId },
                message = new Message { Text = text, Attachment = attachment }
            };
            return await ProcessAPIRequestAsync<MessageResult>(RequestType.Post, "me/messages", pageAccessToken, content: content).ConfigureAwait(false);
        }

        /// <summary>
        /// Posts only a sender_action, typing_on or typing_off according to on, to the same
        /// me/messages endpoint.
        /// </summary>
        public async Task<MessageResult> Typing(string recipientId, bool on, string pageAccessToken)
        {
            var content = new
            {
                recipient = new Recipient { Id = recipientId },
                sender_action = on ? "typing_on" : "typing_off"
            };
            return await ProcessAPIRequestAsync<MessageResult>(RequestType.Post, "me/messages", pageAccessToken, content: content).ConfigureAwait(false);
        }

        /// <summary>
        /// Same body shape as Typing, with sender_action mark_seen.
        /// </summary>
        public async Task<MessageResult> MarkSeen(string recipientId, string pageAccessToken)
        {
            var content = new
            {
                recipient = new Recipient { Id = recipientId },
                sender_action = "mark_seen"
            };
            return await ProcessAPIRequestAsync<MessageResult>(RequestType.Post, "me/messages", pageAccessToken, content: content).ConfigureAwait(false);
        }

        #region HTTP Utility

        /// <summary>
        /// Minimal query-string helpers used only by GetAPIResponseAsync.
        /// </summary>
        private static class HttpUtility
        {
            // return query params in a dictionary and without characters start with '?'
            public static Dictionary<string, string> ParseQueryString(Uri uri)
            {
                // Drops everything up to the first '?' and keeps only fragments with exactly one
                // '=', so ?a=1&b&c=2=3 yields {a:1} and an empty query yields an empty dictionary.
                // ToDictionary throws on a repeated key.
                IEnumerable<string[]> query = uri.Query.Substring(uri.Query.IndexOf('?') + 1)
                    .Split('&')
                    .Select(o => o.Split('='))
                    .Where(items => items.Count() == 2);

                return query.ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1]));
            }

            /// <summary>
            /// Joins pairs with '&amp;' and escapes only the values, so {q: "a b"} gives q=a%20b.
            /// Keys are written as they are.
            /// </summary>
            public static string QueryToString(Dictionary<string, string> query)
            {
                var buffer = new System.Text.StringBuilder(INITIAL_CAPACITY);
                var count = 0;
                foreach (var pair in query)
                {
                    buffer.Append( pair.Key + "=" + Uri.EscapeDataString(pair.Value));
                    // Checking the count avoids a trailing '&' after the last pair.
                    if (++count < query.Count)
                        buffer.Append('&');
                }
                return buffer.ToString();
            }

            private const int INITIAL_CAPACITY = 50;
        }

        #endregion

        #region Types

        // Not complete
        public class ErrorResult
        {
            /// <summary>
            /// Bound to the error object of a failure body. Json.NET matches the name
            /// case-insensitively, and a body without it leaves this null.
            /// </summary>
            public ErrorNestedClass Error;

        }
        // Not complete
        public class ErrorNestedClass
        {
            /// <summary>
            /// Message, Type and Code bind by case-insensitive name. Code and ErrorSubcode stay 0
            /// when absent.
            /// </summary>
            public string Message;
            public string Type;
            public int Code;
            [JsonProperty("error_subcode")]
            public int ErrorSubcode;
            [JsonProperty("fbtrace_id")]
            public string FbTraceId;
        }

        public class UnsubscribeAppsResult
        {
            [JsonProperty("success")]
            public bool Success;
        }

        public class SubscribeAppsResult
        {
            [JsonProperty("link")]
            public string Link;
            [JsonProperty("name")]
            public string Name;
            [JsonProperty("id")]
            public string Id;
            [JsonProperty("subscribed_fields")]
            public IEnumerable<string> SubscribedFields;
        }

        public class AccoutsResult
        {
            [JsonProperty("data")]
            public IEnumerable<Page> Data;
        }

        public class Page
        {
            [JsonProperty("access_token")]
            public string AccessToken;
            [JsonProperty("category")]
            public string Category;
            [JsonProperty("name")]
            public string Name;
            [JsonProperty("id")]
            public string Id;
        }

        public class AccessTokenResult
        {
            [JsonProperty("access_token")]
            public string Token;
            [JsonProperty("token_type")]
            public string TokenType;
            /// <summary>
            /// Stays 0 when the reply has no expires_in.
            /// </summary>
            [JsonProperty("expires_in")]
            public int ExpiresIn;
        }

        public class Recipient
        {
            [JsonProperty("id")]
            public string Id;
        }

        public class Message
        {
            [JsonProperty("text")]
            public string Text;

            [JsonProperty("attachment")]
            public Attachment Attachment;
        }

        public class Attachment
        {
            [JsonProperty("payload")]
            public Payload Payload;
            [JsonProperty("type")]
            public string Type;
        }

        public class Payload
        {
            [JsonProperty("url")]
            public string Url;
            /// <summary>
            /// As a non-nullable bool, it is always serialized, false by default.
            /// </summary>
            [JsonProperty("is_reusable")]
            public bool IsReusable;
        }

        public class MessageResult
        {
            [JsonProperty("recipient_id")]
            public string RecipientId;
            [JsonProperty("message_id")]
            public string MessageId;
        }

        /// <summary>
        /// UserProfile asks only for first_name, last_name and profile_pic, so Locale, Gender and
        /// Timezone keep their defaults (null, null, 0) unless the reply includes them anyway.
        /// </summary>
        public class UserProfileResult
        {
            [JsonProperty("first_name")]
            public string FirstName;
            [JsonProperty("last_name")]
            public string LastName;
            [JsonProperty("profile_pic")]
            public string ProfilePicture;
            [JsonProperty("locale")]
            public string Locale;
            [JsonProperty("timezone")]
            public int Timezone;
            [JsonProperty("gender")]
            public string Gender;

            /// <summary>
            /// Null names become empty, so FirstName "X" with a null LastName gives "X " with a
            /// trailing space.
            /// </summary>
            public string FullName => $"{FirstName} {LastName}";
        }

        #endregion
    }
}
