/*
 * Guest session contract that also carries the name of a page.
 */
namespace Requestor.Domain.Model.Chat
{
	public interface IChatFacebookSession : IChatGuestSession, IChatSession, IUserSessionsContainer
	{
		string PageName { get; }
	}
}
