/*
 * Provides hub wrappers for messenger sessions, messenger user sessions and operator users. The
 * session and user-session wrappers add only the InSight pass-through to their generic bases. The
 * operator wrapper adds guest-routing data, gated by whether the operator is active and by the
 * viewer's visibility threshold.
 */
using Requestor.Domain.Model.Chat;
using IChatSession = Requestor.Domain.Model.Chat.IChatSession;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubMessengerSession: ChatHubSession<IChatMessengerSession>, IChatMessengerSession
    {
        #region Constructors
        public ChatHubMessengerSession(IChatMessengerSession session): base(session)
        {}
        #endregion
    }

    public class ChatHubMessengerUserSession : ChatHubUserSession<IChatMessengerUserSession>, IChatMessengerUserSession
    {
        #region Constructors
        public ChatHubMessengerUserSession(IChatMessengerUserSession userSession, IChatUser viewer, 
                                           bool includeMessages = false): base(userSession, viewer, includeMessages)
        {}
        #endregion

        public bool InSight => _userSession.InSight;
    }

    public class ChatHubOperatorUser : ChatHubAuthenticatedUser<IChatOperatorUser>, IChatOperatorUser
    {
        #region Constructors
        public ChatHubOperatorUser(IChatOperatorUser user, bool stripped, ChatUserVisibility visibilityTreshold
                                   = ChatUserVisibility.InvisibleToEverybody): base(user, stripped, visibilityTreshold)
        {}
        #endregion

        #region Implementation of IChatOperatorUser
        public bool CanReceiveNewGuests
        {
            get
            {
                // An inactive operator never reports that it can receive new guests, whatever the
                // wrapped user says.
                if (!IsActive)
                    return false;
                return _user.CanReceiveNewGuests;
            }
        }

        public new bool ShouldSerializeCanReceiveNewGuests()
        {
            // This is written only when the threshold is above VisibleToEverybody in enum order. A
            // viewer who is neither the user nor signed in gets VisibleToEverybody from
            // ChatHubUserSession, so that viewer never receives this field.
            return _visibilityTreshold > ChatUserVisibility.VisibleToEverybody;
        }

        public bool IsInAnyChatProfile => _user.IsInAnyChatProfile;
        #endregion

        #region Implementation of IUserSessionsContainer
        /// <summary>
        /// This is constant because this type wraps operator users.
        /// </summary>
        public bool IsOperator => true;
        #endregion
    }
}
