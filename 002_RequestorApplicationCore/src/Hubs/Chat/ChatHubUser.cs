/*
 * Acts as the base wrapper that turns a domain chat user into the form sent to hub clients. The
 * constructor captures the last connection as a hub connection and looks up the membership user by
 * provider key. Color, initials and photo data come from that membership record. The stripped flag
 * cuts the JSON down by switching off the ShouldSerialize methods. A missing membership record
 * also drops the profile fields.
 */
using Requestor.Domain.Model.Chat;
using Requestor.Application.Core.Users;

namespace Requestor.Application.Core.Hubs.Chat
{
    public abstract class ChatHubUser<TUser>: IChatUser where TUser: IChatUser
    {
        protected TUser _user;
        protected bool _stripped;
        protected MembershipUserR _membershipUser;
        protected IChatConnection _lastHubConnection;

        #region Constructors
        public ChatHubUser(TUser user, bool stripped)
        {
            _user = user;
            _stripped = stripped;
            // The connection is captured here. If the wrapped user later gets a different
            // LastConnection, this wrapper keeps the old one.
            if (_user.LastConnection != null) 
                _lastHubConnection = ChatHubUtils.ToHubConnection(_user.LastConnection);
            // This is null when no membership user has this provider key, and the profile
            // properties then read null or false.
            _membershipUser = MembershipR.GetUserByUserProviderKey(user.UserProviderKey);
        }
        #endregion

        #region Implementation of IChatUser
        public bool IsActive => _user.IsActive;
        public bool IsInactiveDeliberately
        {
            get
            {
                // Deliberate inactivity counts only for an inactive user, so an active user always
                // reads false.
                if (IsActive)
                    return false;
                return _user.IsInactiveDeliberately;
            }
        }

        public bool ShouldSerializeIsInactiveDeliberately()
        {
            return !_stripped;
        }

        public IChatConnection LastConnection => _lastHubConnection;

        public bool ShouldSerializeLastConnection()
        {
            return !_stripped;
        }

        public string UserProviderKey => _user.UserProviderKey;

        public string FullName => _user.FullName;

        public string Color => _membershipUser?.Color;

        public bool ShouldSerializeColor()
        {
            return !_stripped && _membershipUser != null;
        }

        public string Initials => _membershipUser?.Initials;
        public bool ShouldSerializeInitials()
        {
            return !_stripped && _membershipUser != null;
        }

        public bool HasPhoto => _membershipUser?.HasPhoto ?? false;
        public bool ShouldSerializeHasPhoto()
        {
            return !_stripped && _membershipUser != null;
        }

        public string PhotoUrlHash => _membershipUser?.PhotoUrlHash;
        public bool ShouldSerializePhotoUrlHash()
        {
            return !_stripped && _membershipUser != null;
        }

        public bool Anonymized => _membershipUser.User.Anonymized;
        public bool ShouldSerializeAnonymized()
        {
            return !_stripped && _membershipUser != null;
        }

        /// <summary>
        /// Equality uses the provider key alone, and other must not be null.
        /// </summary>
        public bool Equals(IChatUser other)
        {
            return UserProviderKey == other.UserProviderKey;
        }
        #endregion
    }
}
