/*
 * A chat user for guests that carries an image URL, set once in the constructor. Its AddConnection
 * override only forwards to ChatUser's, so a guest joins a session the same way any other user
 * does.
 */
namespace Requestor.Domain.Model.Chat {
    public class ChatGuestUser : ChatUser, IChatGuestUser {
        public ChatGuestUser(string userProviderKey, string fullName, string imageUrl) :
            base(userProviderKey, fullName) {
            ImageUrl = imageUrl;
        }
        public string ImageUrl { get; private set; }

        public override ChatUserSession AddConnection(ChatConnection connection, ChatSession session, System.Func<ChatUser, ChatSession, ChatUserSession> userSessionFactory) {
            return base.AddConnection(connection, session, userSessionFactory);
        }

    }
}
