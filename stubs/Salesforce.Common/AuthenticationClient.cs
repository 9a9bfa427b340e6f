// Stand-in for Salesforce.Common.AuthenticationClient (package DeveloperForce.Force, not served): gets the
// tokens of the OAuth 2.0 web-server flow and refreshes them, by form posts to the token endpoint.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Salesforce.Common.Models;

namespace Salesforce.Common
{
    public class AuthenticationClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        public AuthenticationClient() : this(new HttpClient())
        {
        }

        public AuthenticationClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
            ApiVersion = "v48.0";
        }

        public string InstanceUrl { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string Id { get; set; }
        /// <summary>The REST API version the clients made from these tokens use.</summary>
        public string ApiVersion { get; set; }

        /// <summary>The token endpoint; the sign-in host's, beside its authorization endpoint.</summary>
        public string TokenRequestEndpointUrl { get; set; } = "https://login.salesforce.com/services/oauth2/token";

        /// <summary>Exchanges the one-time code of the web-server flow for the access and refresh tokens.</summary>
        public Task WebServerAsync(string clientId, string clientSecret, string redirectUri, string code)
        {
            return RequestTokenAsync(new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "client_id", clientId },
                { "client_secret", clientSecret },
                { "redirect_uri", redirectUri },
                { "code", code }
            });
        }

        /// <summary>Gets a fresh access token for the refresh token. The refresh token itself stays.</summary>
        public Task TokenRefreshAsync(string clientId, string refreshToken, string clientSecret = "")
        {
            RefreshToken = refreshToken;
            var form = new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "client_id", clientId },
                { "refresh_token", refreshToken }
            };
            if (!string.IsNullOrEmpty(clientSecret))
            {
                form.Add("client_secret", clientSecret);
            }
            return RequestTokenAsync(form);
        }

        private async Task RequestTokenAsync(Dictionary<string, string> form)
        {
            using (var content = new FormUrlEncodedContent(form))
            using (var response = await _httpClient.PostAsync(TokenRequestEndpointUrl, content).ConfigureAwait(false))
            {
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    AuthErrorResponse error = null;
                    try { error = JsonConvert.DeserializeObject<AuthErrorResponse>(body); } catch (JsonException) { }
                    throw new ForceAuthException(error?.Error ?? response.StatusCode.ToString(), error?.ErrorDescription ?? body);
                }
                AuthToken token = JsonConvert.DeserializeObject<AuthToken>(body);
                AccessToken = token.AccessToken;
                InstanceUrl = token.InstanceUrl;
                Id = token.Id;
                if (!string.IsNullOrEmpty(token.RefreshToken))
                {
                    RefreshToken = token.RefreshToken;
                }
            }
        }

        public void Dispose()
        {
            _httpClient.Dispose();
        }
    }

    /// <summary>The token endpoint refused the request.</summary>
    public class ForceAuthException : Exception
    {
        public ForceAuthException(string error, string description) : base(error + ": " + description)
        {
            Error = error;
        }

        public string Error { get; }
    }
}
