/*
 * Reads a POP3 mailbox with Rebex and hands each message to the OnProcessEmail handlers, deleting
 * those a handler marks with RemoveEmail. LeaveEmailsOnServer is not read here, so every message
 * is listed on each run and one not removed is fetched again next time. The connection mode
 * follows ConnectAutoSSL, errors go to OnError, and the connection is closed at the end.
 */
using System;

using Rebex.Mail;
using Rebex.Net;
using Rebex.Security.Certificates;


namespace Requestor.Application.Core.Emails.IncomingEmails.MailBox
{
	public class POP3Mailbox : GeneralMailbox
	{
        public POP3Mailbox(int mailboxId, MailBoxSettings settings)
            : base(mailboxId, settings)
        {

        }

		public override void GetEmails(MailBoxSettings mailboxSettings)
		{           
			using (Rebex.Net.Pop3 eMail = new Rebex.Net.Pop3())
			{
                eMail.Encoding = System.Text.Encoding.UTF8;

				eMail.ValidatingCertificate += new EventHandler<SslCertificateValidationEventArgs>(MailMan_ValidatingCertificate);
				try
				{
                    ConnectAutoSSL(eMail, _emailSettings.ReceiveSettings);
                    Login(eMail, _emailSettings.ReceiveSettings);

                    // Each run lists every message in the mailbox with its unique id.
                    Pop3MessageCollection _messageList = eMail.GetMessageList(Pop3ListFields.UniqueId);
					foreach (Pop3MessageInfo messageInfo in _messageList)
					{
                        MailMessage message = eMail.GetMailMessage(messageInfo.SequenceNumber);

                        GeneralMailBox_ProcessEmailArgs eventProcessEmail = new GeneralMailBox_ProcessEmailArgs(new MailMessageAndUniqueId() { MailMessage = message, UniqueId = messageInfo.UniqueId }, mailboxSettings);
                        base.RaiseEvent_OnProcessEmail(eventProcessEmail);

                        //remove email
                        if (eventProcessEmail.RemoveEmail)
                        {
                            try
                            {
                                // Under POP3 a deleted message is only marked until the session
                                // ends and its sequence number stays valid, so later messages keep
                                // their numbers within this loop.
                                eMail.Delete(messageInfo.SequenceNumber);
                            }
                            catch (Exception e)
                            {
                                base.RaiseEvent_OnError(new GeneralMailBox_ErrorEventArgs(_mailboxId, "Deleting email failed.\n" + e.ToString()));
                            }
                        }
					}
				}
				catch (Exception e)
				{
                    // An error while connecting, listing, fetching or inside a handler stops the
                    // whole run.
                    base.RaiseEvent_OnError(new GeneralMailBox_ErrorEventArgs(_mailboxId, "POP3 Mailman: Get All Emails failed.\n" + e.ToString()));
				}
				finally
				{
                    
                    eMail.Disconnect();
				}
			}
		}

        private string ConnectAutoSSL(Rebex.Net.Pop3 mail, MailBoxSettingsBasic mbsb)
        {
            if (mbsb.SSL)
            {
                // Port 110 with SSL uses explicit TLS. Other ports, such as 995, try implicit TLS
                // first and fall back to explicit only on the one ProtocolVersion TLS error below.
                if (mbsb.Port == 110)
                {
                    return mail.Connect(mbsb.Host, mbsb.Port, SslMode.Explicit);
                }
                else
                {
                    try
                    {
                        return mail.Connect(mbsb.Host, mbsb.Port, SslMode.Implicit); 
                    }
                    catch (TlsException e) 
                    {   
                        if(e.Message != "Fatal error 'ProtocolVersion' has been encountered on the local connection end.")
                        {
                            throw;
                        }

                        return mail.Connect(mbsb.Host, mbsb.Port, SslMode.Explicit);
                    }
                }
            }
            else
            {
                return mail.Connect(mbsb.Host, mbsb.Port, SslMode.None);
            }
        }

        private void Login(Rebex.Net.Pop3 mail, MailBoxSettingsBasic mbsb)
        {
            mail.Login(mbsb.Login, mbsb.Password, Pop3Authentication.Auto);
        }

        void MailMan_ValidatingCertificate(object sender, Rebex.Net.SslCertificateValidationEventArgs e)
        {
            // Accepts the server certificate only when its chain validates for the server name.
            ValidationResult result = e.CertificateChain.Validate(e.ServerName, ValidationOptions.None);
            if (result.Valid)
            {
                e.Accept();
            }
            else
            {
                e.Reject();
            }
        }
	}
}
