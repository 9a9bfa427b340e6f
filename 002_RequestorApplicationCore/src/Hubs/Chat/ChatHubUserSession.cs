/*
 * Wraps one user's part in a chat session for hub clients and shapes the output to the viewer. The
 * first constructor adapts the domain session to a hub session and chains to the second. The
 * second picks a visibility threshold based on the viewer and wraps the user with that threshold.
 * Message history is included only when it was requested and the viewer is that same user. The
 * message sequence is built on first read and cached.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Chat.Adapters;
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Hubs.Chat
{
    public class ChatHubUserSession<TUserSession> : IChatUserSession where TUserSession: IChatUserSession
    {
        protected TUserSession _userSession;
        protected IChatUser _hubUser;
        protected IChatSession _hubSession;
        protected ChatUserVisibility _visibilityTreshold;
        protected bool _includeMessages;

        #region Constructors
        public ChatHubUserSession(TUserSession userSession, IChatUser viewer, bool includeMessages = false):
            this(userSession, AdaptersCreator.CreateChatSessionAdapter(userSession.Session).ToHubSession(), viewer)
        {
            // This runs after the chained constructor. The == operator on interfaces compares
            // references, so the viewer must be the same user object, not just one with an equal
            // provider key.
            _includeMessages = includeMessages && userSession.User == viewer;
        }
        public ChatHubUserSession(TUserSession userSession, IChatSession hubSession, IChatUser viewer)
        {
            _hubSession = hubSession;
            _userSession = userSession;
            // Viewing yourself sees all, another signed-in user sees InvisibleToGuests, anyone else
            // only VisibleToEverybody.
            _visibilityTreshold = viewer.UserProviderKey == userSession.User.UserProviderKey ? 
                                      ChatUserVisibility.InvisibleToEverybody : viewer is IChatAuthenticatedUser ? 
                                          ChatUserVisibility.InvisibleToGuests : ChatUserVisibility.VisibleToEverybody;
            // The threshold passed here makes the wrapped user hide status and last connection
            // from viewers who may not see them.
            _hubUser = ChatHubUtils.ToHubUser(userSession.User, false, _visibilityTreshold);
        }
        #endregion

        #region Implementation of IChatUserSession
        public ChatUserSessionCallState CallState
        {
            get
            {
                // Activity is read through the hub user wrapper, so an inactive user always has
                // call state None.
                if (!User.IsActive)
                    return ChatUserSessionCallState.None;
                return _userSession.CallState;
            }
        }

        public bool IsActive => _userSession.IsActive;
        public bool IsInactiveDeliberately => _userSession.IsInactiveDeliberately;

        private IEnumerable<IChatBaseMessage> cachedMessages;
        public IEnumerable<IChatBaseMessage> Messages
        {
            // The session must be a ChatSession for the cast to work, and the factory throws on
            // message types it does not list. The Select is deferred, so only the query is cached,
            // and the factory runs again on every enumeration.
            get { return cachedMessages ?? (cachedMessages = _includeMessages ? ((ChatSession)_userSession.Session).GetMessages().Select(m => ChatHubMessage.ChatHubMessageFactory(m)) : null); }
        }

        public bool ShouldSerializeMessages()
        {
            return _includeMessages;
        }

        public IChatSession Session => _hubSession;

        public IChatUser User => _hubUser;

        public string CallingConnectionId => _userSession.CallingConnectionId;
        public bool ShouldSerializeCallingConnectionId()
        {
            // The comparison follows enum order. Of the three thresholds the constructor can
            // choose, only InvisibleToEverybody, the self-view one, is certain to pass.
            return _visibilityTreshold >= ChatUserVisibility.InvisibleToEverybody;
        }

        public System.DateTime SpotTimestamp => _userSession.SpotTimestamp;
        /// <summary>
        /// The spot timestamp and spot message id are written only while the user session is
        /// active.
        /// </summary>
        public bool ShouldSerializeSpotTimestamp()
        {
            return _userSession.IsActive;
        }

        public int SpotMessageId => _userSession.SpotMessageId;
        public bool ShouldSerializeSpotMessageId()
        {
            return _userSession.IsActive;
        }


        #endregion
    }
}
