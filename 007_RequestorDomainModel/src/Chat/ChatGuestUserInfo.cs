/*
 * Details of a chat guest whose Authenticated flag is always false; the name and image URL are
 * optional.
 */
namespace Requestor.Domain.Model.Chat
{
	public class ChatGuestUserInfo : IChatUserInfo
	{
		public ChatGuestUserInfo(string userProviderKey, string fullName = null, string imageUrl = null)
		{
			UserProviderKey = userProviderKey;
			// Without a full name, the provider key is used as the name.
			FullName = fullName ?? userProviderKey;
			ImageUrl = imageUrl;
		}

		public string UserProviderKey
		{
			get; private set;
		}

		public string FullName
		{
			get; private set;
		}

		public bool Authenticated
		{
			get
			{
				return false;
			}
		}

		public string ImageUrl
		{
			get; private set;
		}
	}
}
