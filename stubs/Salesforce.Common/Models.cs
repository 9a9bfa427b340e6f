// Stand-in for Salesforce.Common.Models (package DeveloperForce.Force, not served): the types the program uses.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Salesforce.Common.Models
{
    /// <summary>What the authorization endpoint is asked to answer with.</summary>
    public enum ResponseTypes
    {
        /// <summary>An authorization code, to be exchanged for tokens (web-server flow).</summary>
        Code,
        /// <summary>An access token at once (user-agent flow).</summary>
        Token
    }

    /// <summary>One page of the records a SOQL query returned.</summary>
    public class QueryResult<T>
    {
        [JsonProperty("done")]
        public bool Done { get; set; }

        [JsonProperty("nextRecordsUrl")]
        public string NextRecordsUrl { get; set; }

        [JsonProperty("records")]
        public List<T> Records { get; set; } = new List<T>();
    }

    /// <summary>The token endpoint's answer.</summary>
    public class AuthToken
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("instance_url")]
        public string InstanceUrl { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>An error answer of the token endpoint.</summary>
    public class AuthErrorResponse
    {
        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }
    }
}
