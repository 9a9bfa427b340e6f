/*
 * Wraps an IChatGuestUser for the hub and forwards its ImageUrl; the ShouldSerialize method, by
 * Json.NET convention, leaves ImageUrl out of output when null.
 */
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubGuestUser : ChatHubUser<IChatGuestUser>, IChatGuestUser
    {
        public ChatHubGuestUser(IChatGuestUser user, bool stripped) : base(user, stripped) { }
        
        #region IChatGuestUser

        public string ImageUrl { get { return _user.ImageUrl;  } }
        public bool ShouldSerializeImageUrl() { return ImageUrl != null; }

        #endregion
    }
}
