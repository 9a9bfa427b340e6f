// Stand-in for GraphQL.Client.Http and GraphQL.Client.Serializer.Newtonsoft (not served): sends a
// GraphQL request as a JSON POST to the endpoint and reads the JSON answer.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace GraphQL.Client.Serializer.Newtonsoft
{
    /// <summary>Writes requests and reads responses with Newtonsoft.Json.</summary>
    public class NewtonsoftJsonSerializer
    {
        public string SerializeToString(GraphQLRequest request)
        {
            // Default JsonConvert settings: the properties of Variables keep their declared names
            // and enums go out as numbers, where the library's serializer camel-cases property
            // names and writes enums in constant case.
            return JsonConvert.SerializeObject(request);
        }

        public GraphQLResponse<T> DeserializeFromString<T>(string json)
        {
            return JsonConvert.DeserializeObject<GraphQLResponse<T>>(json);
        }
    }
}

namespace GraphQL.Client.Http
{
    using GraphQL.Client.Serializer.Newtonsoft;

    public class GraphQLHttpClientOptions
    {
        public Uri EndPoint { get; set; }
    }

    /// <summary>The endpoint answered with an HTTP error status.</summary>
    public class GraphQLHttpException : Exception
    {
        public HttpStatusCode StatusCode { get; private set; }
        public string Content { get; private set; }

        public GraphQLHttpException(HttpStatusCode statusCode, string content)
            : base("GraphQL request failed with HTTP status " + (int)statusCode + " (" + statusCode + ")")
        {
            StatusCode = statusCode;
            Content = content;
        }
    }

    /// <summary>GraphQL over HTTP through the given HttpClient (which carries the headers).</summary>
    public class GraphQLHttpClient
    {
        private readonly GraphQLHttpClientOptions _options;
        private readonly NewtonsoftJsonSerializer _serializer;
        private readonly HttpClient _httpClient;

        public GraphQLHttpClient(GraphQLHttpClientOptions options, NewtonsoftJsonSerializer serializer, HttpClient httpClient)
        {
            _options = options;
            _serializer = serializer;
            _httpClient = httpClient;
        }

        public async Task<GraphQLResponse<T>> SendMutationAsync<T>(GraphQLRequest request)
        {
            var content = new StringContent(_serializer.SerializeToString(request), Encoding.UTF8, "application/json");
            using (var response = await _httpClient.PostAsync(_options.EndPoint, content).ConfigureAwait(false))
            {
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw new GraphQLHttpException(response.StatusCode, body);
                return _serializer.DeserializeFromString<T>(body);
            }
        }
    }
}
