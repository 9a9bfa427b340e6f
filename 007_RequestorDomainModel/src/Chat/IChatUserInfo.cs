/*
 * Minimal user identity: provider key, display name and authenticated flag.
 */
namespace Requestor.Domain.Model.Chat
{
	public interface IChatUserInfo
	{
		string UserProviderKey { get; }
		string FullName { get; }
		bool Authenticated { get; }
	}
}
