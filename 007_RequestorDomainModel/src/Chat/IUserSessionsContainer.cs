/*
 * Activity state shared by chat users and sessions: active, and deliberately inactive.
 */
namespace Requestor.Domain.Model.Chat
{
	public interface IUserSessionsContainer
	{
		bool IsActive { get; }
		bool IsInactiveDeliberately { get; }
	}
}
