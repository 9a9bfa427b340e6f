/*
 * Messenger user session with an InSight flag that ChatMessengerSession.AddMessage sets. A real
 * change raises OnChanged, and setting the same value does nothing.
 */
namespace Requestor.Domain.Model.Chat
{
    public class ChatMessengerUserSession : ChatUserSession, IChatMessengerUserSession
    {
        private bool _inSight;

        public ChatMessengerUserSession(ChatUser user, ChatSession session)
            : base(user, session)
        {
        }

        public bool InSight
        {
            get => _inSight;

            set
            {
                if (_inSight != value)
                {
                    _inSight = value;
                    OnChanged();
                }
            }
        }
    }
}
