/*
 * Holds one ticket to import as public fields: type, state and classification as strings,
 * timestamps, service, subject and first message, reporter and operator identity, and email
 * delivery details. It also holds lists of follow-up messages, tracked time, custom fields and
 * custom forms. The XmlArrayItem attributes make XmlSerializer name each list element, so Messages
 * serializes as a Messages element holding Message elements.
 */
using Requestor.Domain.Model.DataTypes;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Import
{
    public class ImportTicket
    {
        public ImportTicket()
        {
        }

        public string Type;
        public string SubType;
        /// <summary>
        /// These are nullable, so a missing timestamp stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? CreatedUTC;
        public DateTime? ClosedUTC;

        public string ServiceName;

        public string Subject;
        /// <summary>
        /// The first message is kept apart from Messages and has its own HTML flag, attachments and
        /// reader list.
        /// </summary>
        public string FirstMessage;
        public bool FirstMessageIsHtml;
        public List<ImportTicketMessageAttachment> FirstMessageAttachments;
        public List<string> FirstMessageReadByUserNames;

        /// <summary>
        /// Each person is given as an ID, user name and full name, and the operator below follows
        /// the same layout.
        /// </summary>
        public string ReportedByUserID;
        public string ReportedByUserName;
        public string ReportedByUserFullName;

        public string OperatorUserID;
        public string OperatorUserName;
        public string OperatorUserFullName;

        public string CustomerName;
        public string Source;
        /// <summary>
        /// Urgency, impact and change-risk values arrive as raw strings, and nothing here converts
        /// them.
        /// </summary>
        public string Urgency;
        public string Impact;
        public string ChangeRiskProbability;
        public string ChangeRiskImpact;
        public DateTime? ManualDeadlineUTC;

        public string DeliveredEmailFrom;
        public string DeliveredEmailFromFriendlyName;
        public List<EmailAddressWithFriendlyName> DeliveredEmailsTo;
        public List<EmailAddressWithFriendlyName> DeliveredEmailsCc;
        public List<EmailAddressWithFriendlyName> DeliveredEmailsReplyTo;

        public string ServiceMailboxLogin;

        public string TicketState;
        [XmlArrayItem("Message")]
        public List<ImportTicketMessage> Messages;

        [XmlArrayItem("TrackTime")]
        public List<ImportTrackTime> TrackTimes;

        [XmlArrayItem("CustomField")]
        public List<ImportCustomField> CustomFields;

        [XmlArrayItem("CustomForm")]
        public List<ImportCustomForm> CustomForms;
    }
}
