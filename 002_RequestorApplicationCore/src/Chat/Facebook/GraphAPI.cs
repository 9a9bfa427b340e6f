using Newtonsoft.Json;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.RemoteWebAPI;
using Requestor.Application.Core.RemoteWebAPI.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Requestor.Application.Core.Chat.Facebook
{
    public class GraphAPI: RemoteREST_API<GraphAPI.ErrorResult>
    {

#region Constants

        /// <summary>
        /// All relative paths such as "me/messages" and a PSID resolve against this versioned Graph
        /// endpoint.
        /// </summary>
        const string BaseUri = "https://graph.facebook.com/v5.0/";
        static readonly IRequestContentSerializer requestJsonSerializer = new RequestJsonSerializer();

#endregion

#region Interface

        public class ErrorResult
        {
            public ErrorNestedClass Error;
        }

        public class ErrorNestedClass
        {
            public string Message;
            public string Type;
            /// <summary>
            /// These codes let callers tell an expired session apart from a user who revoked
            /// access.
            /// </summary>
            public int Code;    // 102 -> session has expired (for login)
            [JsonProperty("error_subcode")]
            public int ErrorSubcode;    // 458 -> the person has revoked his authorization/logged out from fb
            [JsonProperty("fbtrace_id")]
            public string FbTraceId;
        }

        public class UnsubscribeAppsResult
        {
            /// <summary>
            /// When the operation was successful.
            /// </summary>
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
            /// <summary>
            /// An array of Page objects representing accounts the user is able to administer.
            /// </summary>
            [JsonProperty("data")]
            public IEnumerable<Page> Data;
        }

        public class Page
        {
            /// <summary>
            /// The access token to use when making requests on behalf of the page. This is the user access token for User-administered Pages and is the Page access token for App-administered Pages.If this field is not returned, you might not have Page Admin permissions on the Page.
            /// </summary>
            [JsonProperty("access_token")]
            public string AccessToken;

            /// <summary>
            /// Page category.
            /// </summary>
            [JsonProperty("category")]
            public string Category;

            /// <summary>
            /// Page name.
            /// </summary>
            [JsonProperty("name")]
            public string Name;

            /// <summary>
            /// page id.
            /// </summary>
            [JsonProperty("id")]
            public string Id;
        }
        public class AccessTokenResult
        {
            [JsonProperty("access_token")]
            public string Token;
            /// <summary>
            /// type of token.
            /// </summary>
            [JsonProperty("token_type")]
            public string TokenType;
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
            /// With a missing first or last name the full name keeps the single space, e.g. "
            /// Smith".
            /// </summary>
            public string FullName => $"{FirstName} {LastName}";
        }

#endregion

        #region Constructors

        /// <summary>
        /// Every instance shares one JSON serializer and the Graph base URI.
        /// </summary>
        public GraphAPI() : base(BaseUri, requestJsonSerializer)
        {
        }

        #endregion

        #region ProcessWebApiException

        /// <summary>
        /// The ApiErrorMessageLocator is used to get the error message from an object returned by the api server and deserialized into the TApiError type
        /// </summary>
        protected override System.Func<ErrorResult, string> ApiErrorMessageLocator => (errorResult) => { return  errorResult.Error?.Message; } ;

        /// <summary>
        /// We just did an log of the error
        /// </summary>
        protected override void ProcessWebApiException(RemoteWebApiException ex)
        {
            Logs.AddErrorLog(ex);
        }

        #endregion

#region API calls

        /// <summary>
        /// For getting UserProfiles Facebook API must have authorization to getting information about the user. Authorization can be done only by user itself
        /// via login or eg. doing a post on the page. By this authorization a server gets Facebook Sender Id and REST API token. Using this information a 
        /// UserProfile can be downloaded. 
        /// Facebook only retains profile information for a period of time. If the timer expires, the user will have to re-initiate the conversation to 
        /// refresh their profile.
        /// It is POSSIBLE that Facebook Sender Id cannot be used to getting user profile even through the user is in history.
        /// UserProfile is of course available during the chat session.
        /// </summary>
        public async Task<UserProfileResult> UserProfile(string psid, string pageAccessToken)
        {
            // The token goes both in the query and in the OAuth header. The path is the PSID
            // itself, so a null or empty psid changes the requested resource.
            return await ProcessAPIRequestAsync<UserProfileResult>(RequestMethod.Get, psid, new Dictionary<string, string>()
            {
                { "fields", "first_name,last_name,profile_pic" },
                { "access_token", pageAccessToken }
            }, new OAuthRequestHeaders(pageAccessToken)).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<MessageResult> SendMessage(string recipientId, string text, Attachment attachment, string pageAccessToken)
        {
            // Text and attachment are both serialized when set. The caller decides which one is
            // filled.
            return await ProcessAPIRequestAsync<MessageResult>(RequestMethod.Post, "me/messages", null, new OAuthRequestHeaders(pageAccessToken), new
            {
                recipient = new Recipient() { Id = recipientId },
                message = new Message() { Text = text, Attachment = attachment }
            }).ConfigureAwait(continueOnCapturedContext: false);
        }
        /// <summary>
        /// Shows or hides the typing indicator for the recipient, depending on on.
        /// </summary>
        public async Task<MessageResult> Typing(string recipientId, bool on, string pageAccessToken)
        {
            // A sender action goes to the same endpoint as messages, but with no message body.
            return await ProcessAPIRequestAsync<MessageResult>(RequestMethod.Post, "me/messages", null, new OAuthRequestHeaders(pageAccessToken), new
            {
                recipient = new Recipient() { Id = recipientId },
                sender_action = on ? "typing_on" : "typing_off"
            }).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Marks the recipient's last message as seen through the same messages endpoint.
        /// </summary>
        public async Task<MessageResult> MarkSeen(string recipientId, string pageAccessToken)
        {
            return await ProcessAPIRequestAsync<MessageResult>(RequestMethod.Post, "me/messages", null, new OAuthRequestHeaders(pageAccessToken), new
            {
                recipient = new Recipient() { Id = recipientId },
                sender_action = "mark_seen"
            }).ConfigureAwait(continueOnCapturedContext: false);
        }

#endregion
    }
}
