/*
 * Session kinds reported through IChatSession.Type, for example Renmenex by ChatRenmenexSession.
 */
namespace Requestor.Domain.Model.Chat
{
	public enum ChatSessionType
	{
		Basic,
		Guest,
		Messenger,
		Facebook,
		Renmenex,
		Ixlebex
	}
}
