using Requestor.Domain.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// What the _ChatAvatar partial draws for a chat message whose sender is no user of the
    /// program (a chat guest, a bot, an automation): the sender, the message type and the chat
    /// profile whose look the avatar takes.
    /// </summary>
    public class ChatAvatarModel
    {
        public string UserProviderKey { get; set; }

        public string FullName { get; set; }

        public ChatMessageType Type { get; set; }

        /// <summary>
        /// The sender came from an outside channel (Facebook).
        /// </summary>
        public bool ExternalGuest { get; set; }

        public ChatModel ChatProfile { get; set; }
    }
}