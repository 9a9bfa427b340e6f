/*
 * Pairs a Rebex MailMessage with a string unique identifier.
 */
using Rebex.Mail;

namespace Requestor.Application.Core.Emails.IncomingEmails.MailBox
{
    public struct MailMessageAndUniqueId
    {
        public MailMessage MailMessage;
        public string UniqueId;
    }
}
