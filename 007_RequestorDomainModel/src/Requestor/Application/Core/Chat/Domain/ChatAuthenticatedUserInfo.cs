/*
 * Value-type snapshot of an authenticated chat user: provider key, display name, color, initials
 * and operator flag. These are fixed at construction, and Authenticated is always true.
 */
namespace Requestor.Application.Core.Chat.Domain
{
    public struct ChatAuthenticatedUserInfo : IChatUserInfo
    {
        #region ctor
        public ChatAuthenticatedUserInfo(string userProviderKey, string fullName,  string color, string initials, bool isOperator) {
            UserProviderKey = userProviderKey;

            // A null full name falls back to the provider key, so the display name is null only
            // when the key is null too.
            FullName = fullName ?? userProviderKey;

            Color = color;
            Initials = initials;
            IsOperator = isOperator;
        }
        #endregion

        public string UserProviderKey { get; private set; }

        public string FullName { get; private set; }

        public string Color { get; private set; }
        public string Initials { get; private set; }
        public bool IsOperator { get; private set; }

        public bool Authenticated {
            get { return true; }
        }
    }
}
