/*
 * A chat message that carries text on top of the base message data.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public interface IChatTextMessage : IChatBaseMessage
    {
        string Text { get; }
    }
}
