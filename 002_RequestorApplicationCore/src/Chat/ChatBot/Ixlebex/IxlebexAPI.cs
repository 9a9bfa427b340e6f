/*
 * Client for the Ixlebex chat bot's REST service, built on RemoteREST_API with a shared JSON
 * request serializer. StartDiscussion and the two Message overloads each POST an anonymous object
 * to a relative path and return the parsed MessageResult. The nested classes describe the reply:
 * each envelope carries a sender, a millisecond timestamp and a message whose concrete type
 * MessageConverter picks from the JSON keys. Error bodies are read as ErrorResult, whose Reason
 * supplies the error text, and ProcessWebApiException is overridden to log the exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.RemoteWebAPI.Exceptions;
using Requestor.Application.Core.RemoteWebAPI;

namespace Requestor.Application.Core.Chat.ChatBot.Ixlebex
{
    public class IxlebexAPI : RemoteREST_API<IxlebexAPI.ErrorResult>
    {
        #region Classes

        public class MessageResult
        {
            public IEnumerable<MessageEnvelope> Messages;
        }

        public class MessageEnvelope
        {
            public Sender Sender;
            public long Timestamp;

            [JsonConverter(typeof(MessageConverter))]
            public BaseMessage Message;
            
            /// <summary>
            /// Timestamp is read as Unix time in milliseconds and converted by ChatUtils; the bot
            /// adapter uses this value as the message time.
            /// </summary>
            public DateTime Time => ChatUtils.FromUnixMilisecondsTime(Timestamp);
        }

        public class Sender
        {
            public int Id;
            public string Type;
        }

        public class BaseMessage
        {
            public object Context;
            public string Mid;
        }

        public class BotMessage : BaseMessage
        {
            public string Text;
            public int ScenarioId;

            [JsonProperty("quick_replies")]
            public IEnumerable<QuickReply> QuickReplies;

            public bool DisableTextAnswer;
        }

        public class SystemMessage : BaseMessage
        {
            public SystemEvent SystemEvent;
        }

        public class SystemEvent
        {
            public string Type;
        }

        public class QuickReply
        {
            public string Title;
            public string Payload;

            [JsonProperty("next_intent_id")]
            public int NextIntentId;
        }

        public class ErrorResult
        {
            public string Reason;
        }

        /// <summary>
        /// One-way converter: deserializing picks the message subtype, while serializing any
        /// BaseMessage throws NotSupportedException.
        /// </summary>
        public class MessageConverter : JsonConverter<BaseMessage>
        {
            public override BaseMessage ReadJson(
                JsonReader reader, 
                Type objectType, 
                BaseMessage existingValue, 
                bool hasExistingValue, 
                Newtonsoft.Json.JsonSerializer serializer)
            {
                var item = Newtonsoft.Json.Linq.JObject.Load(reader);

                // An object with a scenarioId key becomes a BotMessage, one with systemEvent
                // becomes a SystemMessage, and anything else becomes null. scenarioId is checked
                // first, so an object with both keys is a BotMessage. The key lookup is
                // case-sensitive.
                if (item["scenarioId"] != null)
                    return item.ToObject<BotMessage>(serializer);
                else if (item["systemEvent"] != null)
                    return item.ToObject<SystemMessage>(serializer);
                else
                    return null;
            }

            public override void WriteJson(
                JsonWriter writer, 
                BaseMessage value, 
                Newtonsoft.Json.JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        /// <summary>
        /// Static, so every IxlebexAPI instance shares one serializer; the bot adapter creates a
        /// new instance for each call.
        /// </summary>
        private static readonly IRequestContentSerializer requestJsonSerializer = new RequestJsonSerializer();

        /// <summary>
        /// Supplies the Reason field of an ErrorResult as the error message.
        /// </summary>
        protected override Func<ErrorResult, string> ApiErrorMessageLocator => errorResult => errorResult.Reason;

        public IxlebexAPI(string baseUrl) :
            base(baseUrl, requestJsonSerializer)
        {
        }

        protected override void ProcessWebApiException(RemoteWebApiException ex)
        {
            Logs.AddErrorLog(ex);
        }

        /// <summary>
        /// Posts the token under user_token to start-discussion; the reply is parsed like any other
        /// message result.
        /// </summary>
        public async Task<MessageResult> StartDiscussion(string userToken)
        {
            var result = await ProcessAPIRequestAsync<MessageResult>(
                    RequestMethod.Post, 
                    "start-discussion",
                    null, null, content: new
                    {
                        user_token = userToken
                    })
                .ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Sends free text as message_content; the quick-reply overload below sends an object in
        /// the same field instead.
        /// </summary>
        public async Task<MessageResult> Message(string text, string userToken)
        {
            var result = await ProcessAPIRequestAsync<MessageResult>(
                    RequestMethod.Post, 
                    "message",
                    null, null, content: new
                    {
                        user_token = userToken,
                        message_content = text
                    })
                .ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Validates before sending: null replies throw ArgumentNullException, an empty sequence
        /// throws ArgumentException, and an index outside 0 to count minus one throws
        /// ArgumentOutOfRangeException. Example: with three replies, index 2 is accepted and index
        /// 3 throws. message_content takes its next_intent_id from the chosen reply, sets
        /// is_displayed to true, and lists every reply under options.
        /// </summary>
        public async Task<MessageResult> Message(IEnumerable<QuickReply> quickReplies, int selectedReplyIndex, string userToken)
        {
            if (quickReplies == null)
                throw new ArgumentNullException(nameof(quickReplies));

            if (!quickReplies.Any())
                throw new ArgumentException("Empty " + nameof(quickReplies));

            if (selectedReplyIndex < 0 || selectedReplyIndex >= quickReplies.Count())
                throw new ArgumentOutOfRangeException(nameof(selectedReplyIndex));

            var result = await ProcessAPIRequestAsync<MessageResult>(
                    RequestMethod.Post, 
                    "message",
                    null, null, content: new
                    {
                        user_token = userToken,
                        message_content = new
                        {
                            next_intent_id = quickReplies.ElementAt(selectedReplyIndex).NextIntentId,
                            is_displayed = true,
                            options = quickReplies.Select(r =>
                                new
                                {
                                    title = r.Title,
                                    payload = r.Payload,
                                    next_intent_id = r.NextIntentId,
                                    is_selected = quickReplies.ElementAt(selectedReplyIndex) == r
                                })
                        }
                    })
                .ConfigureAwait(false);

            return result;
        }
    }
}
