/*
 * Defines the base for the mailbox readers and the two event argument types they raise. A subclass
 * reads the server in GetEmails and raises OnProcessEmail synchronously for each message. It then
 * reads RemoveEmail back from the same argument object to decide what to do with that message on
 * the server.
 */
using System;

namespace Requestor.Application.Core.Emails.IncomingEmails.MailBox
{
    /// <summary>
    /// A mailbox on a mail server: GetEmails reads it and raises OnProcessEmail for each
    /// message and OnError for each failure.
    /// </summary>
    public abstract class GeneralMailbox
    {
        protected readonly int _mailboxId;
        protected readonly MailBoxSettings _emailSettings;

        /// <summary>
        /// With no subscriber, RemoveEmail stays false, so each message is left on the server.
        /// </summary>
        public event EventHandler<GeneralMailBox_ProcessEmailArgs> OnProcessEmail;
        public event EventHandler<GeneralMailBox_ErrorEventArgs> OnError;

        protected GeneralMailbox(int mailboxId, MailBoxSettings settings)
        {
            _mailboxId = mailboxId;
            _emailSettings = settings;
        }

        public abstract void GetEmails(MailBoxSettings mailboxSettings);

        protected void RaiseEvent_OnProcessEmail(GeneralMailBox_ProcessEmailArgs e)
        {
            OnProcessEmail?.Invoke(this, e);
        }

        protected void RaiseEvent_OnError(GeneralMailBox_ErrorEventArgs e)
        {
            OnError?.Invoke(this, e);
        }
    }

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

    public class GeneralMailBox_ProcessEmailArgs : EventArgs
    {
        public MailMessageAndUniqueId EmailToProcess;
        public MailBoxSettings MailboxSettings;
        /// <summary>
        /// Starts false; a handler sets it to true so that the reader deletes the message or marks
        /// it read.
        /// </summary>
        public bool RemoveEmail;

        public GeneralMailBox_ProcessEmailArgs(MailMessageAndUniqueId emailToProcess, MailBoxSettings mailboxSettings)
        {
            EmailToProcess = emailToProcess;
            MailboxSettings = mailboxSettings;
        }
    }
}
