/*
 * Contracts for adapters that turn a chat session into the hub's session form. The bot variant
 * also processes free text, an option chosen by index from a list of options, and a welcome
 * message for a guest provider key, each returning bot messages for a chat profile.
 */
using Requestor.Domain.Model.Chat;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Requestor.Application.Core.Chat.Adapters
{
    internal interface IChatSessionAdapter
    {
        IChatSession ToHubSession();
    }

    internal interface IChatBotSessionAdapter : IChatSessionAdapter
    {
        Task<IEnumerable<ChatBotMessage>> ProcessMessageAsync(string text, Requestor.Domain.Model.Entities.ChatProfile chatProfile);

        Task<IEnumerable<ChatBotMessage>> ProcessMessageAsync(IEnumerable<IOption<object>> options, int optionIndex, Requestor.Domain.Model.Entities.ChatProfile chatProfile);

        Task<IEnumerable<ChatBotMessage>> ProcessWelcomeMessageAsync(Requestor.Domain.Model.Entities.ChatProfile chatProfile, string guestProviderKey);
    }
}
