/*
 * Holds one follow-up message of an imported ticket. It records the author identity, the body with
 * HTML and private flags, the creation time, attachments, readers, inbound email delivery details,
 * and settings for sending the message as outbound email.
 */
using Requestor.Domain.Model.DataTypes;
using System;
using System.Collections.Generic;

namespace Requestor.Application.Core.Import
{
    public class ImportTicketMessage
    {
        public ImportTicketMessage()
        {
        }

        public string UserID;
        public string UserName;
        public string UserFullName;

        public string Message;
        public bool MessageIsHtml;
        public bool IsPrivate;
        /// <summary>
        /// Unlike the ticket's timestamps this one is not nullable, so an unset value is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreatedUTC;

        public List<ImportTicketMessageAttachment> Attachments;
        public List<string> ReadByUserNames;

        public string DeliveredEmailFrom;
        public string DeliveredEmailFromFriendlyName;
        public List<EmailAddressWithFriendlyName> DeliveredEmailsTo;
        public List<EmailAddressWithFriendlyName> DeliveredEmailsCc;
        public List<EmailAddressWithFriendlyName> DeliveredEmailsReplyTo;

        public bool SendViaOutboundEmail;
        public string SendViaOutboundEmailFrom;
        /// <summary>
        /// Outbound recipients are plain string arrays, unlike the friendly-name lists used for
        /// delivered mail.
        /// </summary>
        public string[] SendViaOutboundEmailTo;
        public string[] SendViaOutboundEmailCc;
        public string[] SendViaOutboundEmailBc;
    }
}
