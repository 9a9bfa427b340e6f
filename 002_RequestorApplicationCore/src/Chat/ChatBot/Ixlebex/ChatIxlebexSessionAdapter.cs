/*
 * Connects a chat session to the Ixlebex bot service. Each entry point reads the profile's Ixlebex
 * bot configuration and, if it is enabled, sends the guest's text, a chosen quick reply or a
 * discussion start through IxlebexAPI. ProcessMessageResult then turns the service's reply into
 * ChatBotMessage objects, stores them in the session and returns them. When the bot reports that
 * it has disconnected and is searching, the session's user token is renewed. If operators can take
 * new guests, bot mode is then switched off and no bot messages are returned. An empty or failed
 * reply adds a placeholder message to the session and returns null.
 */
using Requestor.Application.Core.Hubs.Chat;
using Requestor.Application.Core.Chat.Adapters;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace Requestor.Application.Core.Chat.ChatBot.Ixlebex
{
    internal class ChatIxlebexSessionAdapter : BasicChatSessionAdapter<ChatIxlebexSession>, IChatBotSessionAdapter
    {
        public ChatIxlebexSessionAdapter(ChatIxlebexSession session)
            : base(session)
        {
        }

        public async Task<IEnumerable<ChatBotMessage>> ProcessMessageAsync(
            string text, 
            ChatProfile chatProfile)
        {
            var botConfig = chatProfile?.BotConfiguration as ChatProfileIxlebexBotConfiguration;

            // With no profile, a non-Ixlebex configuration, or a disabled bot, nothing is sent and
            // null is returned.
            if (botConfig?.Enabled == true)
            {
                var api = new IxlebexAPI(botConfig.Url);

                var messageResult = await api.Message(text, _session.UserToken)
                    .ConfigureAwait(false);

                return ProcessMessageResult(messageResult, chatProfile);
            }
            else
                return null;
        }

        /// <summary>
        /// Sends the option at optionIndex as the guest's choice. Each option's Id must render as
        /// an integer, because it becomes the next intent id; otherwise int.Parse throws. The
        /// Select is lazy, so the projection runs again each time IxlebexAPI enumerates the
        /// replies.
        /// </summary>
        public async Task<IEnumerable<ChatBotMessage>> ProcessMessageAsync(
            IEnumerable<IOption<object>> options, 
            int optionIndex, 
            ChatProfile chatProfile)
        {
            var botConfig = chatProfile?.BotConfiguration as ChatProfileIxlebexBotConfiguration;

            if (botConfig?.Enabled == true)
            {
                var api = new IxlebexAPI(botConfig.Url);

                var quickReplies = options.Select(o =>
                    new IxlebexAPI.QuickReply
                    {
                        Title = o.Text,
                        Payload = o.Message,
                        NextIntentId = int.Parse(o.Id.ToString())
                    });

                var messageResult = await api.Message(quickReplies, optionIndex, _session.UserToken)
                    .ConfigureAwait(false);

                return ProcessMessageResult(messageResult, chatProfile);
            }
            else
                return null;
        }

        /// <summary>
        /// Asks the service to start a discussion, passing guestProviderKey as the user token, and
        /// converts the reply the same way as any other.
        /// </summary>
        public async Task<IEnumerable<ChatBotMessage>> ProcessWelcomeMessageAsync(
            ChatProfile chatProfile,
            string guestProviderKey)
        {
            var botConfig = chatProfile?.BotConfiguration as ChatProfileIxlebexBotConfiguration;

            if (botConfig?.Enabled == true)
            {
                var api = new IxlebexAPI(botConfig.Url);

                var messageResult = await api.StartDiscussion(guestProviderKey)
                    .ConfigureAwait(false);

                return ProcessMessageResult(messageResult, chatProfile);
            }
            else
                return null;
            }

        /// <summary>
        /// Returns null in two cases the caller must handle: a reply with no messages, after a
        /// placeholder is added to the session, and a handover to operators who can receive new
        /// guests.
        /// </summary>
        private IEnumerable<ChatBotMessage> ProcessMessageResult(IxlebexAPI.MessageResult messageResult, ChatProfile chatProfile)
        {
            if (messageResult?.Messages?.Any() == true)
            {
                // True when exactly one system message carries the BOT_DISCONNECTED_AND_SEARCHING
                // event; SingleOrDefault throws if more than one matches.
                var newAssistant = messageResult.Messages
                    .Select(m => m.Message)
                    .OfType<IxlebexAPI.SystemMessage>()
                    .SingleOrDefault(m => m.SystemEvent.Type == "BOT_DISCONNECTED_AND_SEARCHING") != null;

                if (newAssistant)
                {
                    _session.RemakeUserToken();

                    // If operators cannot take new guests, execution falls through: the bot
                    // messages are still converted and returned, with the renewed token already in
                    // place.
                    var operatorAvailability = ChatMemoryStorage.GetChatProfileOperatorsAvailability(_session.SessionId, DateTime.UtcNow, chatProfile);

                    if (operatorAvailability.CanReceiveNewGuests)
                    {
                        ChatMemoryStorage.SetChatBotMode(false, _session.SessionId);

                        return null;
                    }
                }

                // The capacity counts every envelope, though only bot messages are added. The
                // filter below skips system messages and envelopes whose Message the converter
                // left null.
                var botMessages = new List<ChatBotMessage<int>>(messageResult.Messages.Count());

                foreach (var messageEnvelope in messageResult.Messages.Where(m => m.Message is IxlebexAPI.BotMessage))
                {
                    var botMessage = (IxlebexAPI.BotMessage)messageEnvelope.Message;
                    ChatBotMessage<int> message;

                    // The bot's text is HTML-encoded before the markdown-like conversions add
                    // their own HTML, and the raw text is passed alongside it. The first argument
                    // is 0 only when the adapter has no session.
                    message = new ChatBotMessage<int>(
                        _session == null ? 0 : (int?)null,
                        HttpUtility.HtmlEncode(botMessage.Text).ActiveAndMarkdownHyperlinks(true, false).MarkdownlikeLists().MarkdownBoldToHtmlPairTags().MarkdownItalicToHtmlPairTags().MarkdownStrikeToHtmlPairTags().MarkdownNewLines().MarkdownEscapeSequences(),
                        botMessage.Text,
                        messageEnvelope.Time,
                        string.Empty,
                        chatProfile.BotConfiguration.BotName,
                        _session?.SessionId,
                        botMessage.ScenarioId == 2 || newAssistant,
                        botMessage.QuickReplies?.Select(r => new Option<int>(r.Payload, r.Title, r.NextIntentId)));

                    _session?.AddMessage(message);

                    botMessages.Add(message);
                }

                return botMessages;
            }
            else
            {
                AddErrorChatBotMessageToSession();

                return null;
                }
            }

        /// <summary>
        /// Records a failed exchange as a bot message with "?" as its raw text and no display text;
        /// nothing is recorded when the adapter has no session.
        /// </summary>
        private void AddErrorChatBotMessageToSession()
            {
                _session?.AddMessage(new ChatBotMessage<int>(
                    null,
                    null,
                    "?",
                    DateTime.UtcNow,
                    string.Empty,
                    string.Empty,
                    _session.SessionId,
                    true,
                    null));
            }

        #region Methods for chat hub purposes only

        public override IChatSession ToHubSession()
        {
            return new ChatHubBotSession<string>(_session);
        }

        #endregion
    }
}
