/*
 * Acts as a REST client for the Renmenex bot. Each instance holds basic-auth credentials and two
 * knowledge-base names, and GetResponse POSTs a message with its conversation id to "getResponse".
 * The JSON reply is deserialized into ResponseResult, whose nested classes mirror its shape
 * through JsonProperty names. Web API exceptions are only logged.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.RemoteWebAPI;
using Requestor.Application.Core.RemoteWebAPI.Exceptions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Requestor.Application.Core.Chat.ChatBot.Renmenex
{
    public class RenmenexAPI: RemoteREST_API
    {
#region Constants

        /// <summary>
        /// This serializer is static, so every instance shares it.
        /// </summary>
        static readonly IRequestContentSerializer requestJsonSerializer = new RequestJsonSerializer();
        private readonly BasicAuthRequestHeaders authRequestHeaders;
        private readonly string QnAKbName;
        private readonly string NluKb;
#endregion

#region Public interface

        /// <summary>
        /// The adapter reads chatBotResponses first and falls back to error only when that list is
        /// empty or absent.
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

            /// <summary>
            /// A reply without "score" leaves 0, and the adapter treats a score of 0 like an
            /// unknown-command reply.
            /// </summary>
            [JsonProperty("score")]
            public double Score;
        }

        public class Metadata
        {
            /// <summary>
            /// Slider options
            /// </summary>
            [JsonProperty("buttons")]
            public IEnumerable<Button> Buttons;
        }
        public class Button
        {
            /// <summary>
            /// Cleaner chat message
            /// </summary>
            [JsonProperty("message")]
            public string Message;

            /// <summary>
            /// The text appearing on slider
            /// </summary>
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
#endregion

#region Constructor

        /// <summary>
        /// The basic-auth headers are built once here and reused on every request made by this
        /// instance.
        /// </summary>
        public RenmenexAPI(string baseUrl, string credName, string credPassword, string qnAKbName, string nluKb) : base(baseUrl, requestJsonSerializer) 
        {
            authRequestHeaders = new BasicAuthRequestHeaders(credName, credPassword);
            QnAKbName = qnAKbName;
            NluKb = nluKb;
        }

        protected override void ProcessWebApiException(RemoteWebApiException ex)
        {
            Logs.AddErrorLog(ex);
        }
#endregion

#region Interface

        /// <summary>
        /// The anonymous object's property names become the JSON keys exactly as cased: message,
        /// conversationId, nLUKB, QnAKB. On the first call of a conversation, conversationId is
        /// whatever the session holds before any reply.
        /// </summary>
        public async Task<ResponseResult> GetResponse(string message, string conversationId) 
            => await ProcessAPIRequestAsync<ResponseResult>(RequestMethod.Post, "getResponse", null, authRequestHeaders, new { message, conversationId, nLUKB = NluKb, QnAKB = QnAKbName} ).ConfigureAwait(continueOnCapturedContext: false);
#endregion
    }
}
