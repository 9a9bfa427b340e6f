/*
 * Wraps a remote chatbot REST service. The constructor fixes the base URL, a shared JSON request
 * serializer, basic-auth headers and two knowledge-base names for the instance. GetResponse posts
 * a message and conversation id to the "getResponse" endpoint and deserializes the reply into
 * ResponseResult and its nested types. The overridden exception hook writes RemoteWebApiException
 * instances to the error log.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.RemoteWebAPI;
using Requestor.Application.Core.RemoteWebAPI.Exceptions;
using System;
using System.Collections.Generic;

namespace Requestor.Application.Core.Chat.Renmenex
{
    public class RenmenexAPI : RemoteREST_API
    {
        /// <summary>
        /// One serializer instance is shared by all RenmenexAPI instances.
        /// </summary>
        static readonly IRequestContentSerializer requestJsonSerializer = new RequestJsonSerializer();

        private readonly BasicAuthRequestHeaders authRequestHeaders;

        private readonly string QnAKbName;
        private readonly string NluKb;

        public RenmenexAPI(string baseUrl, string credName, string credPassword,
            string qnAKbName, string nluKb)
            : base(baseUrl, requestJsonSerializer)
        {
            // The auth headers are built once per instance and passed unchanged with every
            // request.
            authRequestHeaders = new BasicAuthRequestHeaders(credName, credPassword);

            QnAKbName = qnAKbName;
            NluKb = nluKb;
        }

        protected override void ProcessWebApiException(RemoteWebApiException ex)
        {
            Requestor.Application.Core.Log.Logs.AddErrorLog(ex);
        }

        public async System.Threading.Tasks.Task<ResponseResult> GetResponse(string message, string conversationId)
        {
            // Both knowledge-base names are sent with every message. ConfigureAwait(false) lets
            // the continuation run without returning to the caller's synchronization context.
            return await ProcessAPIRequestAsync<ResponseResult>(
                RequestMethod.Post, "getResponse",
                null, authRequestHeaders, new { message, conversationId, nluKb = NluKb, qnAKbName = QnAKbName }, null)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Each field is read from the JSON key named in its attribute. A key missing from the
        /// reply leaves its field null, or 0 for Score.
        /// </summary>
        public class ResponseResult
        {
            [JsonProperty("conversationId")]
            public string ConversationId;

            [JsonProperty("chatBotResponses")]
            public IEnumerable<ChatBotResponse> ChatBotResponses;

            [JsonProperty("metadata")]
            public Metadata Metadata;

            [JsonProperty("error")]
            public Error Error;
        }

        public class ChatBotResponse
        {
            [JsonProperty("message")]
            public string Message;

            [JsonProperty("intentId")]
            public string IntentId;

            [JsonProperty("score")]
            public double Score;
        }

        public class Metadata
        {
            [JsonProperty("buttons")]
            public IEnumerable<Button> Buttons;
        }

        public class Button
        {
            [JsonProperty("message")]
            public string Message;

            [JsonProperty("text")]
            public string Text;
        }

        public class Error
        {
            [JsonProperty("id")]
            public string Id;

            [JsonProperty("message")]
            public string Message;
        }
    }
}
