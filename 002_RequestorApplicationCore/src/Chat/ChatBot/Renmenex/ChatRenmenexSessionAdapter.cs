/*
 * Relays a guest's chat text to the Renmenex bot through RenmenexAPI and turns the bot's replies
 * into ChatBotMessages. Each message is added to the wrapped session and also returned. The
 * session's ConversationId is sent with each call and replaced by the one in the reply, which
 * keeps the remote conversation going across calls. A reply whose intent starts with the contact
 * intent, when operators can take new guests, turns bot mode off and yields null. A missing or
 * failed reply adds a "?" message to the session and writes an error log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

using Requestor.Application.Core.Chat.Adapters;
using Requestor.Application.Core.Hubs.Chat;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Core.Chat.ChatBot.Renmenex
{
    class ChatRenmenexSessionAdapter: BasicChatSessionAdapter<ChatRenmenexSession>, IChatBotSessionAdapter
    {
        public ChatRenmenexSessionAdapter(ChatRenmenexSession session) : base(session) { }

        /// <summary>
        /// Returns null when the profile has no enabled Renmenex configuration, on an error or
        /// missing reply, or on a hand-off to an operator. Otherwise it returns a list, which is
        /// empty if every response lacks a message.
        /// </summary>
        public async Task<IEnumerable<ChatBotMessage>> ProcessMessageAsync(string text, ChatProfile chatProfile)
        {
            if (chatProfile?.BotConfiguration is ChatProfileRenmenexBotConfiguration config && (config?.Enabled ?? false))
            {
                // A new client is built on each call from the profile's bot configuration, so
                // configuration changes apply to the next message.
                var bot = new RenmenexAPI(config.Url, config.CredentialsName, config.CredentialsPassword, config.QnAKbName, config.NluKB);
                var response = await bot.GetResponse(text, _session.ConversationId).ConfigureAwait(false);
                if (response != null)
                {
                    // The id is overwritten before the responses are checked, so even an error
                    // reply sets the id used by the next call.
                    _session.ConversationId = response.ConversationId;  // first message is empty and then conv. Id is returned
                    if (response.ChatBotResponses?.Any() == true)
                    {
                        var chatBotMessages = new List<ChatBotMessage<object>>(response.ChatBotResponses.Count());
                        foreach (var chatBotResponse in response.ChatBotResponses)
                        {
                            // Checked for each response before its message is built. Messages from
                            // earlier responses in this reply have already been added to the
                            // session, and they stay there even though null is returned.
                            if (chatBotResponse.IntentId?.StartsWith("intent:intent-kontakt") == true && ChatMemoryStorage.GetChatProfileOperatorsAvailability(_session.SessionId, DateTime.UtcNow, chatProfile).CanReceiveNewGuests)  // user is redirected to operator
                            {
                                ChatMemoryStorage.SetChatBotMode(false, _session.SessionId);   // this must be executed NOW!! otherwise it would be executed after the the operator message below
                                return null;                                                                                            // no return message
                            }
                            if (chatBotResponse.Message != null)
                            {
                                // The bot text is HTML-encoded before the markdown-like
                                // conversions, and the raw text is kept as a separate argument.
                                // Buttons go only on the last response; == here compares
                                // references.
                                var cbm = new ChatBotMessage<object>(null, 
                                    HttpUtility.HtmlEncode(chatBotResponse.Message).ActiveAndMarkdownHyperlinks(false, true)
                                            .MarkdownlikeLists().MarkdownItalicToHtmlPairTags().MarkdownNewLines(), 
                                        chatBotResponse.Message, 
                                        DateTime.UtcNow, string.Empty, 
                                        chatProfile.BotConfiguration.BotName, 
                                        _session.SessionId, 
                                        chatBotResponse.Score == 0 || chatBotResponse.IntentId?.StartsWith("intent:intent-kontakt") == true, //score zero means "unknown command" reply from the bot
                                        chatBotResponse == response.ChatBotResponses.Last() ? 
                                            response.Metadata?.Buttons?.Select(b => new Option<object>(b.Message, b.Text, null)) : null);
                                _session.AddMessage(cbm);
                                chatBotMessages.Add(cbm);
                            }
                        }
                        return chatBotMessages;
                    }
                    else if (response.Error != null)
                    {
                        // Reached only when there are no responses. If the reply has neither
                        // responses nor an error, null is returned and nothing is added to the
                        // session.
                        AddErrorChatBotMessageToSession();
                        Logs.AddErrorLog((response.Error.Id + " - " + response.Error.Message));
                    }
                }
                else 
                {
                    AddErrorChatBotMessageToSession();
                    Logs.AddErrorLog("No chat bot response. ConversationId: " + _session.ConversationId); 
                }
            }
            return null;
        }
        public Task<IEnumerable<ChatBotMessage>> ProcessMessageAsync(IEnumerable<IOption<object>> options, int optionIndex, ChatProfile chatProfile)
        {
            // ElementAt throws when optionIndex is outside the options. The option's Text, not its
            // Message, is what gets sent to the bot.
            var text = options.ElementAt(optionIndex).Text;
            return ProcessMessageAsync(text, chatProfile);
        }

        /// <summary>
        /// The error message has no HTML text and no bot name, and its flag is true, the same flag
        /// used for unknown-command replies.
        /// </summary>
        void AddErrorChatBotMessageToSession() { _session.AddMessage(new ChatBotMessage<object>(null, null, "?", DateTime.UtcNow, string.Empty, string.Empty, _session.SessionId, true, null)); }

        public override IChatSession ToHubSession()
        {
            return new ChatHubBotSession<string>(_session);
        }

        public Task<IEnumerable<ChatBotMessage>> ProcessWelcomeMessageAsync(ChatProfile chatProfile, string guestProviderKey)
        {
            // Welcome messages are not supported for this bot, so any call throws.
            throw new NotSupportedException();
        }
    }
}
