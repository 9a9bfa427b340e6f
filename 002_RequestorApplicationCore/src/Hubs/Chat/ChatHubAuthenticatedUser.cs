/*
 * Wraps an authenticated chat user for hub clients and hides presence details from viewers who are
 * below a visibility threshold. If the wrapped user's Visibility is greater than the threshold,
 * LastConnection reads as null and Status reads as Offline. Otherwise both values pass through
 * from the wrapped user. Status is written only while the user is active.
 */
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubAuthenticatedUser<TUser>: ChatHubUser<TUser>, IChatAuthenticatedUser where TUser: IChatAuthenticatedUser
    {
        protected ChatUserVisibility _visibilityTreshold;

        #region Constructors
        public ChatHubAuthenticatedUser(TUser user, bool stripped, ChatUserVisibility visibilityTreshold
                                        = ChatUserVisibility.InvisibleToEverybody): base(user, stripped)
        {
            _visibilityTreshold = visibilityTreshold;
        }
        #endregion

        #region Implementation of IChatUser
        public new IChatConnection LastConnection
        {
            get
            {
                // The comparison follows the enum's declared order, so the default threshold
                // InvisibleToEverybody lets the most through.
                if (_user.Visibility > _visibilityTreshold)
                    return null;
                return base.LastConnection;
            }
        }
        public new bool ShouldSerializeLastConnection()
        {
            return !_stripped;
        }

        public ChatUserVisibility Visibility => _user.Visibility;

        public ChatMessengerUserStatusEnum Status
        {
            get
            {
                if (_user.Visibility > _visibilityTreshold)
                    return ChatMessengerUserStatusEnum.Offline;
                return _user.Status;
            }
        }
        /// <summary>
        /// An inactive user's Status is left out of the JSON altogether.
        /// </summary>
        public new bool ShouldSerializeStatus()
        {
            return IsActive;
        }
        #endregion

        #region Implementation of IUserSessionsContainer
        public new System.DateTime? LastActivity => _user.LastActivity;
        #endregion
    }
}
