/*
 * Reads the Inbox of an IMAP server with Rebex and hands each message to the OnProcessEmail
 * handlers. It connects through ConnectAutoSSL, logs in and lists messages. Each message is
 * fetched by sequence number, then deleted or flagged by unique id according to the handler's
 * RemoveEmail and LeaveEmailsOnServer. Deleted messages are only flagged until Purge runs after
 * the loop. Errors go to OnError, and the connection is closed at the end.
 */
using System;
using System.Collections.Generic;

using Rebex.Mail;
using Rebex.Net;
using Rebex.Security.Certificates;


namespace Requestor.Application.Core.Emails.IncomingEmails.MailBox
{
	public class IMAPMailbox: GeneralMailbox
	{
        public IMAPMailbox(int mailboxId, MailBoxSettings settings)
            : base(mailboxId, settings)
        {

        }

		public override void GetEmails(MailBoxSettings mailboxSettings)
		{           
			using (Rebex.Net.Imap eMail = new Rebex.Net.Imap())
			{
                eMail.Encoding = System.Text.Encoding.UTF8;

				eMail.ValidatingCertificate += new EventHandler<SslCertificateValidationEventArgs>(MailMan_ValidatingCertificate);
				try
				{
                    ConnectAutoSSL(eMail, _emailSettings.ReceiveSettings);
                    Login(eMail, _emailSettings.ReceiveSettings);
                    eMail.SelectFolder("Inbox", false);

                    ImapMessageCollection messageList;

                    //if LeaveEmailsOnServer, get only messages marked as NOT SEEN, otherwise get everything
                    if (_emailSettings.ReceiveSettings.LeaveEmailsOnServer)
                    {
                        // With messages left on the server, only unread messages are listed and a
                        // taken message is flagged Seen, so each one is handled once.
                        messageList = eMail.Search(ImapListFields.UniqueId, new Rebex.Net.ImapSearchParameter[] { ImapSearchParameter.Unread });
                    }
                    else
                    {
                        // Without that setting, every Inbox message is listed, because taken ones
                        // are deleted.
                        messageList = eMail.GetMessageList(ImapListFields.UniqueId | ImapListFields.Envelope);
                    }

                    // Becomes true only when a message is deleted, so Purge runs only if something
                    // was flagged for deletion.
                    bool anyEmailProcessed = false;

                    try
                    {

                    foreach (ImapMessageInfo messageInfo in messageList)
					{
                        // Flagging a message as deleted does not renumber messages before Purge,
                        // so sequence numbers stay valid throughout the loop.
                        MailMessage message = eMail.GetMailMessage(messageInfo.SequenceNumber);

                        GeneralMailBox_ProcessEmailArgs eventProcessEmail = new GeneralMailBox_ProcessEmailArgs(new MailMessageAndUniqueId() { MailMessage = message, UniqueId = messageInfo.UniqueId }, mailboxSettings);
                        base.RaiseEvent_OnProcessEmail(eventProcessEmail);

                        //remove or mark email as not seen
                        try
                        {
                            if (eventProcessEmail.RemoveEmail)
                            {
                                if(_emailSettings.ReceiveSettings.LeaveEmailsOnServer)
                                {
                                    //mark as seen
                                    eMail.SetMessageFlags(messageInfo.UniqueId, ImapFlagAction.Add, ImapMessageFlags.Seen, new string[] { });
                                }
                                else
                                {
                                    //delete
                                    eMail.DeleteMessage(messageInfo.UniqueId);
                                    anyEmailProcessed = true;
                                }
                            }
                            else if(_emailSettings.ReceiveSettings.LeaveEmailsOnServer) //email wasn't fetched or wasn't a ticket etc, mark it as unread
                            {
                                // A message not taken loses its Seen flag, so the next run lists
                                // it as unread again.
                                eMail.SetMessageFlags(messageInfo.UniqueId, ImapFlagAction.Remove, ImapMessageFlags.Seen, new string[] { });
                            }
                        }
                        catch (Exception e)
                        {
                            base.RaiseEvent_OnError(new GeneralMailBox_ErrorEventArgs(_mailboxId, "Deleting/Marking as (not) seen email failed.\n" + e.ToString()));
                        }
                    }                 

                    }
                    finally
                    {
                    // perform final deletion of messages marked as deleted 
                    if (anyEmailProcessed)
                    {
                        // Because this sits in finally, the purge also runs when the loop stops on
                        // an error, so messages already flagged are removed before the outer catch
                        // reports it.
                        eMail.Purge();
                    }
                    }
				}
				catch (Exception e)
				{
                    base.RaiseEvent_OnError(new GeneralMailBox_ErrorEventArgs(_mailboxId, "IMAP Mailman: Get All Emails failed.\n" + e.ToString()));
				}
				finally
				{
                    eMail.Disconnect();
				}
			}
		}

        /// <summary>
        /// Chooses the TLS mode from SSL and Port and returns whatever Connect returns; GetEmails
        /// ignores that value.
        /// </summary>
        private string ConnectAutoSSL(Rebex.Net.Imap mail, MailBoxSettingsBasic mbsb)
        {
            if (mbsb.SSL)
            {
                // Port 143 with SSL uses explicit TLS on a plain connection. Other ports, such as
                // 993, try implicit TLS first.
                if (mbsb.Port == 143)
                {
                    return mail.Connect(mbsb.Host, mbsb.Port, SslMode.Explicit);
                }
                else
                {
                    try
                    {
                        //gmail = implicit ssl

                        return mail.Connect(mbsb.Host, mbsb.Port, SslMode.Implicit); 
                    }
                    catch (TlsException e) 
                    {   
                        // Only a TLS failure with exactly this message leads to a second attempt
                        // with explicit TLS on the same port; any other error propagates to
                        // GetEmails.
                        if(e.Message != "Fatal error 'ProtocolVersion' has been encountered on the local connection end.")
                        {
                            throw;
                        }
                        //exchange = explicit ssl
                        return mail.Connect(mbsb.Host, mbsb.Port, SslMode.Explicit);
                    }
                }
            }
            else
            {
                // With SSL off, the connection is made without TLS on the given port.
                return mail.Connect(mbsb.Host, mbsb.Port, SslMode.None);
            }
        }

        private void Login(Rebex.Net.Imap mail, MailBoxSettingsBasic mbsb)
        {
            mail.Login(mbsb.Login, mbsb.Password, ImapAuthentication.Auto);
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
