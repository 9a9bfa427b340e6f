// Stand-in for Salesforce.Force.ForceClient (package DeveloperForce.Force, not served): runs a SOQL query on
// the instance's REST API with the access token and returns the records of all its pages.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Salesforce.Common.Models;

namespace Salesforce.Force
{
    public class ForceClient : IDisposable
    {
        private readonly string _instanceUrl;
        private readonly string _apiVersion;
        private readonly HttpClient _httpClient;

        public ForceClient(string instanceUrl, string accessToken, string apiVersion) : this(instanceUrl, accessToken, apiVersion, new HttpClient())
        {
        }

        public ForceClient(string instanceUrl, string accessToken, string apiVersion, HttpClient httpClient)
        {
            _instanceUrl = (instanceUrl ?? "").TrimEnd('/');
            _apiVersion = apiVersion;
            _httpClient = httpClient;
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        }

        /// <summary>Runs the query; the records of the following pages are added to the first page's.</summary>
        public async Task<QueryResult<T>> QueryAsync<T>(string query)
        {
            QueryResult<T> result = await GetAsync<T>(_instanceUrl + "/services/data/" + _apiVersion + "/query?q=" + Uri.EscapeDataString(query)).ConfigureAwait(false);
            QueryResult<T> page = result;
            // Follows every nextRecordsUrl and merges all pages into the first result, unlike the
            // DeveloperForce toolkit, whose QueryAsync returns a single page and leaves the rest
            // to QueryContinuationAsync.
            while (!page.Done && !string.IsNullOrEmpty(page.NextRecordsUrl))
            {
                page = await GetAsync<T>(_instanceUrl + page.NextRecordsUrl).ConfigureAwait(false);
                result.Records.AddRange(page.Records);
            }
            result.Done = true;
            result.NextRecordsUrl = null;
            return result;
        }

        private async Task<QueryResult<T>> GetAsync<T>(string url)
        {
            using (var response = await _httpClient.GetAsync(url).ConfigureAwait(false))
            {
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ForceException(response.StatusCode.ToString(), body);
                }
                return JsonConvert.DeserializeObject<QueryResult<T>>(body);
            }
        }

        public void Dispose()
        {
            _httpClient.Dispose();
        }
    }

    /// <summary>The REST API refused the request.</summary>
    public class ForceException : Exception
    {
        public ForceException(string error, string message) : base(error + ": " + message)
        {
            Error = error;
        }

        public string Error { get; }
    }
}
