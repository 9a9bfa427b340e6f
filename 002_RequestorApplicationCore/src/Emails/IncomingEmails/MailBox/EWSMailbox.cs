/*
 * Reads an Exchange Web Services inbox with Rebex and hands each message to the OnProcessEmail
 * handlers inherited from GeneralMailbox. Connection data comes from the settings given to the
 * constructor; the mailboxSettings argument is only passed through in the event arguments. After
 * each handler returns, its RemoveEmail answer and LeaveEmailsOnServer decide whether the message
 * is deleted, marked read or marked unread. Failures are reported through OnError rather than
 * thrown, and the connection is closed at the end.
 */
using System;
using Rebex.Net;
using Rebex.Mail;
using Rebex.Security.Certificates;

namespace Requestor.Application.Core.Emails.IncomingEmails.MailBox
{
    public class EWSMailbox : GeneralMailbox
    {
        public EWSMailbox(int mailboxId, MailBoxSettings settings)
            : base(mailboxId, settings)
        {

        }

        public override void GetEmails(MailBoxSettings mailboxSettings)
        {
            using (Rebex.Net.Ews eMail = new Rebex.Net.Ews())
            {
                eMail.ValidatingCertificate += new EventHandler<SslCertificateValidationEventArgs>(MailMan_ValidatingCertificate);
                try
                {
                    string host = _emailSettings.ReceiveSettings.Host;
                    // Lowercasing is only for the prefix test; the rest of the host keeps its
                    // case.
                    bool ssl = host.ToLower().StartsWith("https://");
                    string hostWithTrimmedPrefix = ssl ? host.Substring("https://".Length) : (host.ToLower().StartsWith("http://") ? host.Substring("http://".Length) : host);

                    eMail.Connect(hostWithTrimmedPrefix, ssl ? SslMode.Implicit : Rebex.Net.SslMode.None);
                    eMail.Login(_emailSettings.ReceiveSettings.Login, _emailSettings.ReceiveSettings.Password, EwsAuthentication.Auto);
                    
                    Rebex.Net.EwsMessageCollection messageList;

                    //if LeaveEmailsOnServer, get only messages marked as NOT SEEN, otherwise get everything
                    if (_emailSettings.ReceiveSettings.LeaveEmailsOnServer)
                    {
                        // With messages left on the server, only unread ones are fetched, so a
                        // message marked read below is not fetched again.
                        messageList = eMail.Search(EwsFolderId.Inbox, new Rebex.Net.EwsSearchParameter[] { EwsSearchParameter.IsRead(false) });
                    }
                    else
                    {
                        messageList = eMail.GetMessageList(EwsFolderId.Inbox);
                    }

                    foreach (EwsMessageInfo messageInfo in messageList)
                    {
                        // An error fetching a message or inside a handler is caught by the outer
                        // catch and ends the loop for the remaining messages.
                        MailMessage message = eMail.GetMailMessage(messageInfo.Id);

                        GeneralMailBox_ProcessEmailArgs eventProcessEmail = new GeneralMailBox_ProcessEmailArgs(new MailMessageAndUniqueId() { MailMessage = message, UniqueId = (string)messageInfo.Id }, mailboxSettings);
                        base.RaiseEvent_OnProcessEmail(eventProcessEmail);

                        //remove or mark email as not seen
                        try
                        {
                            if (eventProcessEmail.RemoveEmail)
                            {
                                if (_emailSettings.ReceiveSettings.LeaveEmailsOnServer)
                                {
                                    //mark as seen
                                    var updateStatusMetadata = new EwsMessageMetadata()
                                    {
                                        IsRead = true
                                    };

                                    eMail.UpdateItem(messageInfo.Id, updateStatusMetadata);
                                }
                                else
                                {
                                    //delete
                                    eMail.DeleteItem(messageInfo.Id);
                                }
                            }
                            else if (_emailSettings.ReceiveSettings.LeaveEmailsOnServer) //email wasn't fetched or wasn't a ticket etc, mark it as unread
                            {
                                // A message not taken is set back to unread so the next run
                                // fetches it again.
                                var updateStatusMetadata = new EwsMessageMetadata()
                                {
                                    IsRead = false
                                };

                                eMail.UpdateItem(messageInfo.Id, updateStatusMetadata);
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure to delete or flag one message is reported, and the loop
                            // moves on to the next.
                            base.RaiseEvent_OnError(new GeneralMailBox_ErrorEventArgs(_mailboxId, "Deleting/Marking as (not) seen email failed.\n" + e.ToString()));
                        }
                    }
                }
                catch (Exception e)
                {
                    base.RaiseEvent_OnError(new GeneralMailBox_ErrorEventArgs(_mailboxId, "EWS Mailman: Get All Emails failed.\n" + e.ToString()));
                }
                finally
                {
                    eMail.Disconnect();
                }
            }
		}

        void MailMan_ValidatingCertificate(object sender, Rebex.Net.SslCertificateValidationEventArgs e)
        {
            // The certificate chain is checked against the server name with no ValidationOptions,
            // and only a valid chain is accepted.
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
