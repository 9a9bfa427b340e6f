/*
 * Value-type snapshot of a guest chat user, and Authenticated is always false. An omitted or null
 * full name falls back to the provider key.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public struct ChatGuestUserInfo : IChatUserInfo
    {
        #region ctor
        public ChatGuestUserInfo(string userProviderKey, string fullName = null) {
            UserProviderKey = userProviderKey;

            FullName = fullName ?? userProviderKey;
        }
        #endregion

        public string UserProviderKey { get; private set; }

        public string FullName { get; private set; }

        public bool Authenticated {
            get { return false; }
        }
    }
}
