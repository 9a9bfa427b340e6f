/*
 * Takes batches of bot messaging webhook events and returns HTTP 200 at once, while a background
 * task stores each event in ChatMemoryStorage between ChatHub.StartObserving and StopObserving.
 * Echoes of page-sent messages are stored with sender and recipient swapped. User messages first
 * go to session creation and are added as plain messages only when no session is created. Read
 * receipts pass their watermark on. A second action parses a company id and hands a page list to
 * IChatService. The lower-case DTO classes below mirror the webhook's JSON field names so model
 * binding fills them.
 */
using Microsoft.AspNet.SignalR;
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Hubs.Chat;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Chat;
using Requestor.IoC;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers.API
{
    [ApiExplorerSettings(IgnoreApi = true)]
    [FacebookAuthorize]
    public class FacebookController : BaseApiController
    {
        /// <summary>
        /// Resolved from the IoC container once per controller instance, when the field initializer
        /// runs.
        /// </summary>
        private readonly IChatService _chatService = IoCWorker.Resolve<IChatService>();


        [System.Web.Mvc.AcceptVerbs(HttpVerbs.Post)]
        public ActionResult ReceiveMessage(IEnumerable<BotMessageReceivedRequest> content)
        {
            // The task is started and not awaited, so the HTTP reply does not wait for storage.
            // Because the lambda is async, StartNew's returned task finishes at the first await,
            // and exceptions thrown inside are not seen by this request.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    // StopObserving runs in the finally block, so observing ends even if an event
                    // throws partway through the batch.
                    ChatHub.StartObserving();

                    foreach (var message in content)
                    {
                        // An event with neither a message nor a read receipt, such as a
                        // postback-only event, falls through both branches and is ignored.
                        if (message.message != null)
                        {
                            if (message.message.is_echo)
                            {
                                // El mensaje es un echo de un mensaje enviado al Bot.
                                string senderId = message.recipient.id;
                                string recipientId = message.sender.id;
                                string timestamp = message.timestamp;
                                string textMessage = message.message.text;
                                // Attachments without a payload are filtered out before url is
                                // read. If attachments itself is null, the null-conditional yields
                                // null instead of an empty sequence.
                                IEnumerable<string> attachments = message.message.attachments?.Where(a => a.payload!=null).Select(a => a.payload.url);
                                
                                ChatMemoryStorage.AddMessageFromFacebook(senderId, recipientId, timestamp, textMessage, attachments);
                            }
                            else
                            {
                                // El mensaje viene desde el usuario al Bot
                                string senderId = message.sender.id;
                                string recipientId = message.recipient.id;
                                int? pageNumber = null;
                                string textMessage = message.message.text;
                                string attachments = message.message.text ?? (message.message.attachments?.Any(a => a.payload != null) == true ? message.message.attachments[0].payload.url: null);

                                
                                // The message type is Common when text is present and Attachments
                                // otherwise. The page number stays null for incoming user
                                // messages.
                                bool created = await ChatMemoryStorage.CreateFacebookUserSessionIfNeeded(senderId, recipientId, new ChatTextMessage(pageNumber, textMessage, attachments,
                                        ChatUtils.FromFacebookTime(message.timestamp), message.sender.id, null, message.sender.id, 
                                        message.message.text != null ? ChatMessageType.Common: ChatMessageType.Attachments)).ConfigureAwait(false);

                                // A false result means no new session was created for this sender
                                // and recipient pair, so the message is added to chat storage
                                // here.
                                if (!created)
                                {
                                    ChatMemoryStorage.AddMessageFromFacebook(senderId, message.sender.id, message.timestamp, message.message.text, message.message.attachments?.Where(a => a.payload != null).Select(a => a.payload.url));
                                }

                            }
                        }
                        else if (message.read != null)
                        {
                            // The read watermark goes straight through as the string received from
                            // the webhook.
                            ChatMemoryStorage.SpotFromFacebook(message.sender.id, message.sender.id, message.read.watermark);
                        }
                        
                    }
                }
                finally
                {
                    ChatHub.StopObserving();
                }
            });

            // The reply is always 200, whatever happens later to the events in the background
            // task.
            return new HttpStatusCodeResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// Request body for SynchronizeFacebookPages, which is a list of pages each carrying an id,
        /// access token and name.
        /// </summary>
        public class FacebookPagesSynchronizationContent
        {
            public IEnumerable<FacebookPage> Pages { get; set; }
        }

        public class FacebookPage
        {
            public string Id { get; set; }
            public string AccessToken { get; set; }
            public string Name { get; set; }
        }

        [System.Web.Mvc.AcceptVerbs(HttpVerbs.Post)]
        public ActionResult SynchronizeFacebookPages(string id, [FromBody]FacebookPagesSynchronizationContent content)
        {
            var companyId = 0;

            // The route id must parse as an int. For example, "12a" returns 400 "Invalid id."
            // before the service is called.
            if (!int.TryParse(id, out companyId))
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "Invalid id.");
            }

            // Each page is copied into the domain FacebookPage type. When Pages is null, the
            // null-conditional passes null to the service.
            _chatService.SynchronizeFacebookPages(companyId, content.Pages?.Select(p => new Requestor.Domain.Model.DataTypes.FacebookPage {Id = p.Id, AccessToken = p.AccessToken, Name = p.Name}));

            return new HttpStatusCodeResult(HttpStatusCode.OK);
        }



    }

    /// <summary>
    /// Webhook envelope in which each entry carries a list of messaging events.
    /// </summary>
    public class BotRequest
    {
        /// <summary>
        /// The @ prefix lets the C# keyword serve as a property name, so a JSON field "object"
        /// binds to it.
        /// </summary>
        public string @object { get; set; }

        public List<BotEntry> entry { get; set; }
    }

    public class BotEntry
    {
        public string id { get; set; }

        public long time { get; set; }

        public List<BotMessageReceivedRequest> messaging { get; set; }
    }

    /// <summary>
    /// One messaging event, read by ReceiveMessage through its message and read members.
    /// </summary>
    public class BotMessageReceivedRequest
    {
        public BotUser sender { get; set; }

        public BotUser recipient { get; set; }

        /// <summary>
        /// Kept as a string and converted to a time with ChatUtils.FromFacebookTime when a user
        /// message is stored.
        /// </summary>
        public string timestamp { get; set; }

        public BotMessage message { get; set; }

        public BotPostback postback { get; set; }

        public BotRead read { get; set; }

    }

    public class BotRead
    {
        public string watermark { get; set; }
    }

    public class BotPostback
    {
        public string payload { get; set; }

    }

    /// <summary>
    /// Shape of an outgoing reply: a recipient plus a message holding text, an attachment or quick
    /// replies.
    /// </summary>
    public class BotMessageResponse
    {

        public BotUser recipient { get; set; }
        public MessageResponse message { get; set; }

    }

    public class BotMessage
    {
        public string mid { get; set; }

        public List<MessageAttachment> attachments { get; set; }

        public long seq { get; set; }

        public string text { get; set; }

        public QuickReply quick_reply { get; set; }

        /// <summary>
        /// Selects the echo branch in ReceiveMessage, where the sender and recipient ids are stored
        /// swapped.
        /// </summary>
        public bool is_echo { get; set; }

        public string app_id { get; set; }

        public string metadata { get; set; }

    }

    public class BotUser
    {
        public string id { get; set; }
    }


    public class MessageResponse
    {
        public MessageAttachment attachment { get; set; }
        public List<QuickReply> quick_replies { get; set; }
        public string text { get; set; }
    }

    public class QuickReply
    {
        public string content_type { get; set; }
        public string title { get; set; }
        public string payload { get; set; }

    }

    public class ResponseButtons
    {
        public string type { get; set; }
        public string title { get; set; }
        public string payload { get; set; }
        public string url { get; set; }

        public string webview_height_ratio { get; set; }

    }

    /// <summary>
    /// ReceiveMessage reads payload.url as the stored attachment link and skips attachments whose
    /// payload is null.
    /// </summary>
    public class MessageAttachment
    {
        public string type { get; set; }
        public MessageAttachmentPayLoad payload { get; set; }
        public string url { get; set; }
        public string title { get; set; }


    }

    public class PayloadElements
    {
        public string title { get; set; }
        public string image_url { get; set; }
        public string subtitle { get; set; }
        public List<ResponseButtons> buttons { get; set; }
        public string item_url { get; set; }

        //Receipt:
        public int? quantity { get; set; }
        /// <summary>
        /// Receipt fields are nullable, so a missing value binds as null rather than zero.
        /// </summary>
        public decimal? price { get; set; }

        public string currency { get; set; }
    }

    public class Address
    {
        public string street_1 { get; set; }
        internal string street_2;
        public string city { get; set; }
        public string postal_code { get; set; }
        public string country { get; set; }
        public string state { get; set; }
    }

    public class Summary
    {
        public decimal? subtotal { get; set; }
        public decimal? shipping_cost { get; set; }
        public decimal? total_tax { get; set; }
        /// <summary>
        /// This field is not nullable, so it becomes 0 when absent from the JSON.
        /// </summary>
        public decimal total_cost { get; set; }
    }

}
