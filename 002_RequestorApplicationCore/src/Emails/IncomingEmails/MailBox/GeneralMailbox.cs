using System;

using Rebex.Mail;
using Rebex.Net;
using Requestor.Application.Core.Services.CustomerTicket;

using LuceneDocType = Requestor.Application.Core.Services.CustomerTicket.TicketService.LuceneDocType;
using CJRepSale = Requestor.Application.Core.Services.CustomerJournal.CustomerJournalReportService.TypeSalesDefault;
using CJRepGen = Requestor.Application.Core.Services.CustomerJournal.CustomerJournalReportService.TypeGeneral;
using Requestor.Application.Core.Enumerations;

namespace Requestor.Application.Core.Emails.IncomingEmails.MailBox
{
	/// <summary>
	/// Payload of the error event: the mailbox id and a text that includes the full exception.
	/// </summary>
	public class GeneralMailBox_ErrorEventArgs : EventArgs
	{
		public string message;
		public int mailboxId;

		public GeneralMailBox_ErrorEventArgs(int mailboxId, string message)
		{
			this.mailboxId = mailboxId;
			this.message = message;
		}
	}

    /// <summary>
    /// Payload of the process event. The handler sets RemoveEmail to true when the message was
    /// handled and may be deleted or marked read.
    /// </summary>
    public class GeneralMailBox_ProcessEmailArgs : EventArgs
    {
        public MailMessageAndUniqueId EmailToProcess;
        public MailBoxSettings MailboxSettings;
        public bool RemoveEmail;

        public GeneralMailBox_ProcessEmailArgs(MailMessageAndUniqueId emailToProcess, MailBoxSettings mailboxSettings)
        {
            EmailToProcess = emailToProcess;
            MailboxSettings = mailboxSettings;
        }
    }
}
