/*
 * Fixed display details of a signed-in chat user, set once in the constructor, whose Authenticated
 * flag is always true.
 */
namespace Requestor.Domain.Model.Chat
{
	public class ChatAuthenticatedUserInfo : IChatUserInfo
	{
		public ChatAuthenticatedUserInfo(string userProviderKey, string fullName, string color, string initials, bool isOperator)
		{
			UserProviderKey = userProviderKey;
			// A null full name falls back to the provider key, so FullName is null only when the
			// key is too.
			FullName = fullName ?? userProviderKey;
			Color = color;
			Initials = initials;
			IsOperator = isOperator;
		}

		public string UserProviderKey
		{
			get; private set;
		}

		public string FullName
		{
			get; private set;
		}

		public string Color
		{
			get; private set;
		}

		public string Initials
		{
			get; private set;
		}

		public bool IsOperator
		{
			get; private set;
		}

		public bool Authenticated
		{
			get
			{
				return true;
			}
		}
	}
}
