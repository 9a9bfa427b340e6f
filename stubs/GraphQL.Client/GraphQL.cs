// Stand-in for GraphQL.Primitives (GraphQL.Client's request and response types, not served).
using Newtonsoft.Json;

namespace GraphQL
{
    /// <summary>A GraphQL request: the query text, the operation to run and its variables.</summary>
    public class GraphQLRequest
    {
        [JsonProperty("query")]
        public string Query { get; set; }

        [JsonProperty("operationName", NullValueHandling = NullValueHandling.Ignore)]
        public string OperationName { get; set; }

        [JsonProperty("variables", NullValueHandling = NullValueHandling.Ignore)]
        public object Variables { get; set; }
    }

    public class GraphQLError
    {
        [JsonProperty("message")]
        public string Message { get; set; }
    }

    /// <summary>The server's answer: the data and the errors it reported.</summary>
    public class GraphQLResponse<T>
    {
        [JsonProperty("data")]
        public T Data { get; set; }

        [JsonProperty("errors")]
        public GraphQLError[] Errors { get; set; }
    }
}
