/*
 * Defines the chat transfer objects serialized with Newtonsoft.Json: a guest session bundle, an
 * abstract message base with two concrete message kinds, and small geo and messenger settings
 * holders. The ChatMessage constructor turns a stored message entity into a transfer object. It
 * marks the date as UTC, converts text to HTML for some message types, and looks up the sender
 * through MembershipR to decide which profile fields go into the JSON. ChatGuestMessage adds the
 * chat profile, a flag for Facebook sessions, a per-type guest test, and rewriting of an
 * offline-form placeholder into a link.
 */
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// This class is used to transfer session properties between Server MVC and Client MVC.
    /// </summary>
    public class ChatGuestSessionModel
    {
        public ChatModel ChatModel;
        public MembershipUserR LoggedUser;
        public ChatGuestSession ChatSession;
        public IEnumerable<ChatGuestMessage> Messages;
        public MembershipUserR User;
        public List<MembershipUserR> PotentialUsers = new List<MembershipUserR>();
        public bool ExternalGuest = false;
    }

    public abstract class ChatMessage
    {
        public ChatMessage(Requestor.Domain.Model.Entities.ChatMessage message)
        {
            Id = message.Id;
            Type = message.Type;
            // SpecifyKind only relabels the stored value as UTC without shifting it; for example,
            // a stored 10:00 of unspecified kind becomes 10:00Z.
            Date = DateTime.SpecifyKind(message.Date, DateTimeKind.Utc);
            UserProviderKey = message.SenderProviderKey;
            FullName = message.SenderFullName;
            // Only Common, Automation and FormPostedTemplateA messages go through
            // ChatUtils.PlainTextToHtmlMessageText; every other type keeps its stored text.
            Text = MessageIsHtmlEncoded(message.Type) ? ChatUtils.PlainTextToHtmlMessageText(message.Text) : message.Text;
            User2ProviderKey = message.User2ProviderKey;
            User2FullName = message.User2FullName;

            // Each message does one user lookup. When no user matches the sender key, the profile
            // fields keep their defaults and FromRequestorUser is false.
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(message.SenderProviderKey);
            FromRequestorUser = user != null;

            if (user != null)
            {
                this.HasPhoto = user.HasPhoto;
                this.Color = user.Color;
                this.Initials = user.Initials;
                this.Anonymized = user.Anonymized;

                FromOperator = user.IsOperator;
                PhotoUrlHash = user.PhotoUrlHash;
            }
        }

        private static bool MessageIsHtmlEncoded(ChatMessageType type)
        {
            switch (type)
            {
                case ChatMessageType.Common:
                case ChatMessageType.Automation:
                case ChatMessageType.FormPostedTemplateA:
                    return true;
                default:
                    return false;
            }
        }

        public int Id;
        public ChatMessageType Type;
        public DateTime Date;
        public string UserProviderKey;
        public string FullName;
        public string Text;
        public string User2ProviderKey;
        public string User2FullName;
        public bool FromOperator;
        public bool HasPhoto;
        public string Color;
        public string Initials;
        public bool Anonymized;
        public string PhotoUrlHash;

        /// <summary>
        /// Newtonsoft calls the ShouldSerialize methods below by naming convention. HasPhoto,
        /// Color, Initials and Anonymized are therefore left out of the JSON when the sender is not
        /// a user, while FromOperator and PhotoUrlHash are always written. FromRequestorUser itself
        /// is never serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool FromRequestorUser { get; }

        public bool ShouldSerializeHasPhoto() => FromRequestorUser;
        public bool ShouldSerializeColor() => FromRequestorUser;
        public bool ShouldSerializeInitials() => FromRequestorUser;
        public bool ShouldSerializeAnonymized() => FromRequestorUser;
    }

    public class ChatMessengerMessage : ChatMessage
    {
        public ChatMessengerMessage(Requestor.Domain.Model.Entities.ChatMessage message) : base(message)
        {
        }

        public bool PostLoaded = true;
    }

    public class ChatGuestMessage : ChatMessage
    {
        public ChatGuestMessage(Requestor.Domain.Model.Entities.ChatMessage message, ChatModel chatProfile) : base(message)
        {
            ChatProfile = chatProfile;
            // ExternalGuest is true only when the message's session is a ChatFacebookSession.
            ExternalGuest = message.Session is ChatFacebookSession;
        }
        public ChatModel ChatProfile { get; }
        public bool ExternalGuest { get; }

        /// <summary>
        /// For Common and OfflineMessage, the sender is looked up again and counts as a guest when
        /// no user matches or the user is not an operator. FormPostedTemplateA messages never count
        /// as guest messages. Any other type throws, so callers must pass only these three types.
        /// </summary>
        public bool IsChatGuest()
        {
            switch (Type)
            {
                case ChatMessageType.Common:
                case ChatMessageType.OfflineMessage:
                    MembershipUserR user = MembershipR.GetUserByUserProviderKey(UserProviderKey);
                    return user == null || !user.IsOperator;
                case ChatMessageType.FormPostedTemplateA:
                    return false;
                default:
                    throw new Exception("Unexpected message type.");
            }
        }

        /// <summary>
        /// Replaces at most the first OFFLINE_FORM_LINK placeholder, because the count argument is
        /// 1. The label is the text between the first and last double quote of the match. Example:
        /// {{OFFLINE_FORM_LINK, "Write us"}} becomes an anchor with class link showing Write us. A
        /// single optional space after the comma is the only whitespace the pattern accepts there.
        /// </summary>
        public string ProcessAutomationText(string text)
        {
            Regex regex = new Regex("{{OFFLINE_FORM_LINK,( )?\".*\"}}");

            return regex.Replace(text, (match) =>
            {
                var start = match.Value.IndexOf('"');
                var end = match.Value.LastIndexOf('"');
                string label = match.Value.Substring(start + 1, end - start - 1);

                return $"<a class=\"link\" style=\"color: #007bff;\">{label}</a>";
            }, 1);
        }
    }

    public class GeoModel
    {
        public string Ip { get; set; }
        public string Loc { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public string Postal { get; set; }
    }

    public class ChatMessengerModel
    {
        public bool NotMinimization { get; set; }
        public bool Sounds { get; set; }
        public bool MessageReceivedNotification { get; set; }
    }
}
