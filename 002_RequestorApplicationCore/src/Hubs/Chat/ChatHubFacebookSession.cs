/*
 * Presents a Facebook guest session to hub clients by adding the page name to the guest-session
 * members.
 */
using Requestor.Domain.Model.Chat;
using Newtonsoft.Json;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubFacebookSession: ChatHubGuestSession<IChatFacebookSession>, IChatFacebookSession
    {
        #region Constructors
        public ChatHubFacebookSession(IChatFacebookSession session): base(session)
        {}
        #endregion

        #region Implementation of IChatFacebookSession
        /// <summary>
        /// Newtonsoft.Json writes this property under the name ExternalPageName instead of
        /// PageName.
        /// </summary>
        [JsonProperty("ExternalPageName")]
        public string PageName => _session.PageName;
        #endregion

        #region Implementation of IChatGuestSession
        /// <summary>
        /// This is true for every instance of this type.
        /// </summary>
        public bool ExternalGuest => true;
        #endregion
    }
}
