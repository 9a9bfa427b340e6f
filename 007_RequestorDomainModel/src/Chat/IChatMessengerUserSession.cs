/*
 * User session contract for messenger sessions, adding the InSight flag.
 */
namespace Requestor.Domain.Model.Chat
{

	public interface IChatMessengerUserSession : IChatUserSession
	{
		bool InSight { get; }
	}
}
