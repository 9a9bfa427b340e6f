/*
 * Extends the guest chat session contract with one read-only bot-mode flag.
 */
namespace Requestor.Domain.Model.Chat
{
    public interface IChatRenmenexSession : IChatGuestSession
    {
        bool ChatBotMode { get; }
    }
}
