/*
 * Guest session contract that also reports whether chat bot mode is on.
 */
namespace Requestor.Domain.Model.Chat
{
	public interface IChatBotSession : IChatGuestSession, IChatSession, IUserSessionsContainer
	{
		bool ChatBotMode { get; }
	}
}
