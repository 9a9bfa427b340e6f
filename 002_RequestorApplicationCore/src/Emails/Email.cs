using Requestor.Domain.Model.DataTypes;

namespace Requestor.Application.Core.Emails
{
    /// <summary>
    /// A message to send: sender (the configured address when empty), recipients, subject, body
    /// (HTML when Html is set) and attachments.
    /// </summary>
    public class Email
    {
        public string FromAddress;
        public string FromFriendlyName;
        public EmailTo[] To;
        public string Subject;
        public string Body;
        public bool Html;
        public Attachment[] Attachments;
    }
}
