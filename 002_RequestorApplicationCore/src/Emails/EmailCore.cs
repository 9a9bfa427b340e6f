/*
 * Builds Rebex MailMessage objects, either from an Email or from queued items, and hands them to
 * one shared Send routine. Send connects to an SmtpServer, signs in when there is a username,
 * sends, and turns any failure into an error text and an optional SMTP status code; SendEmail and
 * SendEmailQueue then decide whether to write the SMTP log. Receiving runs the other way:
 * ReceiveFromMailboxes picks the due service mailboxes, wraps each in an IMAP, EWS or POP3 reader,
 * and lets the reader's OnProcessEmail event call ProcessEmail for every message. ProcessEmail
 * filters the message and finds or creates the sender's account. It then adds a message to the
 * ticket FindTicket locates from the subject, or opens a new ticket. Two static locks allow one
 * queue run and one mailbox run at a time within the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Rebex.Mail;
using Rebex.Net;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails.IncomingEmails;
using Requestor.Application.Core.Emails.IncomingEmails.MailBox;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.IoC;
using Attachment = Requestor.Domain.Model.DataTypes.Attachment;

namespace Requestor.Application.Core.Emails
{
    /// <summary>
    /// Mail out and in: sends single messages and the e-mail queue through the SMTP servers, and
    /// reads the service mailboxes (IMAP, POP3, EWS), turning each message into a new ticket or a
    /// new message of the ticket whose reference its subject carries.
    /// </summary>
    public static class EmailCore
    {
        /// <summary>
        /// Held for the whole of ReceiveFromMailboxes, so a second call waits until the first has
        /// read and updated every due mailbox.
        /// </summary>
        private static readonly object ReceiveLock = new object();
        /// <summary>
        /// Held for a whole SendEmailQueue run, so a second run waits until the first has finished
        /// with its due items.
        /// </summary>
        private static readonly object SendQueueLock = new object();
        /// <summary>
        /// Finds candidate ticket references: three capital letters, a hyphen and digits, bounded
        /// by word boundaries. For example, "Re: ABC-123 printer" yields ABC-123, while "abc-123"
        /// and "ABCD-1" give no match.
        /// </summary>
        private static readonly Regex TicketRefRegex = new Regex(@"\b[A-Z]{3}-\d+\b");

        #region Sending

        /// <summary>
        /// Sends the message through smtpServer, or the default SMTP server when it is null.
        /// Returns false and the reason in errorMessage when it could not be sent; the attempt is
        /// written to the SMTP log when writeSmtpLog is set, and a failure is thrown when
        /// throwOnError is set.
        /// </summary>
        public static bool SendEmail(out string errorMessage, Email email, SmtpServer smtpServer = null, bool writeSmtpLog = true, bool throwOnError = false)
        {
            // A null smtpServer falls back to the default. If that is null too, Send reports "No
            // SMTP server is set." and nothing is logged, because the log condition below needs a
            // server.
            var smtpServerService = IoCWorker.Resolve<ISmtpServerService>();
            smtpServer = smtpServer ?? smtpServerService.GetDefaultSmtp();

            var message = new MailMessage();
            // The sender is chosen as a pair. A null or empty FromAddress uses both the configured
            // address and the configured friendly name, so FromFriendlyName is ignored in that
            // case; a non-empty address takes FromFriendlyName as it stands.
            message.From.Add(new Rebex.Mime.Headers.MailAddress(string.IsNullOrEmpty(email.FromAddress) ? RequestorConfig.loadedConfig.EmailFromAddress : email.FromAddress,
                string.IsNullOrEmpty(email.FromAddress) ? RequestorConfig.loadedConfig.EmailFromFriendlyName : email.FromFriendlyName));
            // Null To and Attachments arrays are treated as empty, so a message with no recipients
            // still reaches Send.
            foreach (var to in email.To ?? new EmailTo[0])
                message.To.Add(new Rebex.Mime.Headers.MailAddress(to.EmailAddress, to.FriendlyName));
            message.Subject = email.Subject ?? "";
            SetBody(message, email.Body, email.Html);
            foreach (var attachment in email.Attachments ?? new Attachment[0])
                message.Attachments.Add(new Rebex.Mail.Attachment(new MemoryStream(attachment.Data), attachment.FileName, attachment.ContentType));

            int? smtpStatusCode;
            bool sent = Send(message, smtpServer, out errorMessage, out smtpStatusCode);
            // Successful sends are logged whenever writeSmtpLog is set and a server exists;
            // failures are logged only while DisableSmtpErrorLog is off. Send has already written
            // any exception to the SMTP error log either way.
            if (writeSmtpLog && smtpServer != null && !(sent == false && RequestorConfig.loadedConfig.DisableSmtpErrorLog))
                smtpServerService.CreateSmtpLog(message, smtpServer, sent, errorMessage, smtpStatusCode);
            // The throw comes after logging, so the SMTP log holds the failure even when the
            // caller receives an exception.
            if (!sent && throwOnError)
                throw new Exception(errorMessage);
            return sent;
        }

        /// <summary>
        /// For HTML, inline images in the body are rewritten into CID images on the message, which
        /// is why message is passed by ref. The plain-text part is then derived from that converted
        /// HTML, so both parts come from the same body. A plain body sets only BodyText, and a null
        /// body becomes an empty string in both cases.
        /// </summary>
        private static void SetBody(MailMessage message, string body, bool html)
        {
            if (html)
            {
                message.BodyHtml = EmailStringUtils.InlineImages2EmailCidImages(body ?? "", ref message);
                message.BodyText = EmailStringUtils.Html2Plain(message.BodyHtml);
            }
            else
            {
                message.BodyText = body ?? "";
            }
        }

        /// <summary>
        /// When ssl is false the port is ignored and no encryption is used. For example, ssl with
        /// port 587 gives Explicit and ssl with port 465 gives Implicit.
        /// </summary>
        private static SslMode GetSslMode(bool ssl, int port)
        {
            // Port 465 speaks TLS from the start; other ports start plain and switch with STARTTLS.
            return !ssl ? SslMode.None : (port == 465 ? SslMode.Implicit : SslMode.Explicit);
        }

        /// <summary>
        /// Shared by SendEmail and SendEmailQueue. It never throws for a send error; it returns
        /// false with errorMessage set, and fills smtpStatusCode only for an SmtpException. The
        /// using block disposes the connection even when a step fails.
        /// </summary>
        private static bool Send(MailMessage message, SmtpServer smtpServer, out string errorMessage, out int? smtpStatusCode)
        {
            errorMessage = null;
            smtpStatusCode = null;
            // Checked before any connection, so a missing server fails at once with a fixed
            // message.
            if (smtpServer == null)
            {
                errorMessage = "No SMTP server is set.";
                return false;
            }
            try
            {
                using (var smtp = new Smtp())
                {
                    smtp.Connect(smtpServer.Host, smtpServer.Port, GetSslMode(smtpServer.Ssl, smtpServer.Port));
                    // Servers with no username configured are used without authentication.
                    if (!string.IsNullOrEmpty(smtpServer.Username))
                        smtp.Login(smtpServer.Username, smtpServer.Password);
                    smtp.Send(message);
                    smtp.Disconnect();
                }
                return true;
            }
            catch (SmtpException ex)
            {
                errorMessage = ex.Message;
                smtpStatusCode = ex.Status;
                // Only an SmtpException carries a server status code; both catch paths write the
                // exception to the SMTP error log.
                Logs.AddSmtpErrorLog(ex);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                Logs.AddSmtpErrorLog(ex);
            }
            return false;
        }

        /// <summary>
        /// Connects and signs in to the SMTP server without sending anything.
        /// </summary>
        public static OperationMessage TestSmtp(string address, bool ssl, int port, string username, string password)
        {
            // Uses the same SSL rule and login condition as Send but writes no log. Every
            // exception is turned into an error OperationMessage, so none leaves this method.
            try
            {
                using (var smtp = new Smtp())
                {
                    smtp.Connect(address, port, GetSslMode(ssl, port));
                    if (!string.IsNullOrEmpty(username))
                        smtp.Login(username, password);
                    smtp.Disconnect();
                }
                return new OperationMessage("Connection to " + address + ":" + port + " succeeded.", MessageType.Success);
            }
            catch (Exception ex)
            {
                return new OperationMessage(ex.Message, MessageType.Error);
            }
        }

        /// <summary>
        /// Sends the queued e-mails that are due. A sent item leaves the queue; a failed one keeps
        /// its error and is tried again later. Returns a summary.
        /// </summary>
        public static string SendEmailQueue()
        {
            lock (SendQueueLock)
            {
                var emailQueueService = IoCWorker.Resolve<IEmailQueueService>();
                var smtpServerService = IoCWorker.Resolve<ISmtpServerService>();
                var unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
                var start = DateTime.UtcNow;
                string error = null;
                int sentCount = 0, failedCount = 0;

                try
                {
                    // The default server is read once per run and used for every item that has no
                    // SmtpServer of its own.
                    var defaultSmtp = smtpServerService.GetDefaultSmtp();
                    foreach (var item in emailQueueService.GetEmailsToSend())
                    {
                        // When neither the item nor the default has a server, Send fails with its
                        // fixed message, and the item keeps that text as its error.
                        var smtpServer = item.SmtpServer ?? defaultSmtp;
                        var message = new MailMessage();
                        // Here only a null FromAddress falls back to the configured sender; an
                        // empty string is kept as the address.
                        message.From.Add(new Rebex.Mime.Headers.MailAddress(item.FromAddress ?? RequestorConfig.loadedConfig.EmailFromAddress,
                            item.FromAddress != null ? item.FromFriendlyName : RequestorConfig.loadedConfig.EmailFromFriendlyName));
                        // Recipient lists are stored as delimited text. Every To address gets the
                        // same ToFriendlyName, while Cc and Bcc addresses carry no display name.
                        foreach (var to in SplitAddresses(item.EmailsTo))
                            message.To.Add(new Rebex.Mime.Headers.MailAddress(to, item.ToFriendlyName));
                        foreach (var cc in SplitAddresses(item.EmailsToCc))
                            message.CC.Add(new Rebex.Mime.Headers.MailAddress(cc));
                        foreach (var bcc in SplitAddresses(item.EmailsToBcc))
                            message.Bcc.Add(new Rebex.Mime.Headers.MailAddress(bcc));
                        message.Subject = item.Subject ?? "";
                        SetBody(message, item.Body, item.Html);

                        // The item is marked as being sent, stamped with the attempt time and
                        // saved before the network call, so that state is stored while the send is
                        // under way.
                        item.JustSending = true;
                        item.LastSendingUTC = DateTime.UtcNow;
                        emailQueueService.Update(item);
                        unitOfWork.SaveChanges();

                        string sendError;
                        int? statusCode;
                        bool sent = Send(message, smtpServer, out sendError, out statusCode);
                        // Same log rule as in SendEmail, except that queue sends have no
                        // writeSmtpLog switch.
                        if (smtpServer != null && !(sent == false && RequestorConfig.loadedConfig.DisableSmtpErrorLog))
                            smtpServerService.CreateSmtpLog(message, smtpServer, sent, sendError, statusCode);

                        // A sent item is deleted. A failed one is reset and keeps its error text
                        // and status code for a later run. The save after each item commits that
                        // outcome before the next message goes out.
                        if (sent)
                        {
                            emailQueueService.Delete(item);
                            sentCount++;
                        }
                        else
                        {
                            item.JustSending = false;
                            item.LastErrorMessage = sendError;
                            item.LastErrorSmtpStatusCode = statusCode;
                            emailQueueService.Update(item);
                            failedCount++;
                        }
                        unitOfWork.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    // An exception outside Send, for example from a service or from saving, ends
                    // the run; items handled before it keep their saved state.
                    error = ex.Message;
                    Logs.AddErrorLog(ex);
                }
                finally
                {
                    // Runs after an exception too. The scheduler log gets "OK" or the error text,
                    // the elapsed time and the sent count; failures are not counted there.
                    IoCWorker.Resolve<ISchedulerService>().UpdateSchedulerLog(SchedulerLogTypeEnum.SendEmailQueue, error == null ? "OK" : error, DateTime.UtcNow - start, sentCount, start);
                }
                // Example: three items sent and one failed gives "Sent: 3, failed: 1". After an
                // exception, the error message is returned instead of the summary.
                return error ?? string.Format("Sent: {0}, failed: {1}", sentCount, failedCount);
            }
        }

        /// <summary>
        /// Queues an automatic reply (the notification's template in the user's language, or the
        /// default language) to an address, from the given service mailbox when there is one.
        /// </summary>
        public static bool InsertAutomaticReplyEmailToQueue(string email, string fullName, NotificationResourceEnum resource, ServiceMailbox serviceMailbox, Ticket ticket = null, MembershipUserR user = null)
        {
            // The template language is the user's when a user is given, otherwise the configured
            // default. %USERNAME% becomes the user's full name, else fullName, else an empty
            // string. The return value is whatever QueueEmail reports.
            return Notifications.NotificationCore.QueueEmail(email, fullName, resource, user?.Language ?? RequestorConfig.loadedConfig.DefaultLanguage, ticket, null, serviceMailbox,
                c => c.Add("%USERNAME%", user?.FullName ?? fullName ?? ""));
        }

        private static IEnumerable<string> SplitAddresses(string addresses)
        {
            // Splits on semicolons and commas, trims each part and drops empty ones. For example,
            // "a; b,, c " gives a, b and c, and null or whitespace gives nothing.
            return string.IsNullOrWhiteSpace(addresses) ? new string[0] : addresses.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0);
        }

        #endregion

        #region Receiving

        /// <summary>
        /// Reads every active service mailbox whose interval has passed. Returns a summary.
        /// </summary>
        public static string ReceiveFromMailboxes()
        {
            lock (ReceiveLock)
            {
                var serviceService = IoCWorker.Resolve<IServiceService>();
                var result = new StringBuilder();
                // Only active mailboxes are read; inactive ones keep their last check time.
                foreach (var serviceMailbox in serviceService.GetServiceMailboxes().Where(x => x.Active))
                {
                    // Due check: a mailbox never checked before is read at once. One last checked
                    // at 10:00 UTC with a 15-minute interval is skipped until 10:15 UTC.
                    if (serviceMailbox.LastCheckDateTimeUTC.HasValue && serviceMailbox.LastCheckDateTimeUTC.Value.AddMinutes(serviceMailbox.IntervalInMinutes) > DateTime.UtcNow)
                        continue;

                    var settings = new MailBoxSettings(new MailBoxSettingsBasic(serviceMailbox.ServerAddress, serviceMailbox.Login, serviceMailbox.Password, serviceMailbox.Port, serviceMailbox.Ssl, serviceMailbox.LeaveEmailsOnServer),
                        serviceMailbox.EmailServerType, serviceMailbox.Id, false, serviceMailbox.IntervalInMinutes, serviceMailbox.Active);
                    settings.LastDatetimeUpdateBeginUTC = DateTime.UtcNow;

                    GeneralMailbox mailbox;
                    // IMAP and EWS get their own readers; every other server type, POP3 included,
                    // is read as POP3.
                    switch (serviceMailbox.EmailServerType)
                    {
                        case EmailServerTypeEnum.IMAP:
                            mailbox = new IMAPMailbox(serviceMailbox.Id, settings);
                            break;
                        case EmailServerTypeEnum.EWS:
                            mailbox = new EWSMailbox(serviceMailbox.Id, settings);
                            break;
                        default:
                            mailbox = new POP3Mailbox(serviceMailbox.Id, settings);
                            break;
                    }

                    int processed = 0;
                    // processed counts every message the reader hands over, including ones
                    // ProcessEmail rejects or fails on, because ProcessEmail catches its own
                    // exceptions.
                    mailbox.OnProcessEmail += (sender, e) =>
                    {
                        ProcessEmail(serviceMailbox, e);
                        processed++;
                    };
                    // Errors the reader reports through OnError are logged and stored as Error
                    // events of that mailbox.
                    mailbox.OnError += (sender, e) =>
                    {
                        Logs.AddDownloadEmailErrorLog(e.message);
                        serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Error, e.message, e.mailboxId);
                    };
                    mailbox.GetEmails(settings);

                    // The next due time counts from the end of this read, not its start, so a slow
                    // read does not make the mailbox due again straight away.
                    settings.LastDatetimeUpdateEndUTC = DateTime.UtcNow;
                    serviceMailbox.LastCheckDateTimeUTC = settings.LastDatetimeUpdateEndUTC;
                    serviceService.UpdateServiceMailbox(serviceMailbox);
                    // Example: a mailbox that handed over 4 messages adds the line
                    // "<ServerAddress>: 4 messages".
                    result.AppendLine(string.Format("{0}: {1} messages", serviceMailbox.ServerAddress, processed));
                }
                return result.ToString();
            }
        }

        /// <summary>
        /// Handles one fetched message: blacklist, mailbox rules and loop detection first, then a
        /// new message of the ticket named in the subject, or a new ticket. RemoveEmail is set when
        /// the message was dealt with.
        /// </summary>
        private static void ProcessEmail(ServiceMailbox serviceMailbox, GeneralMailBox_ProcessEmailArgs e)
        {
            var serviceService = IoCWorker.Resolve<IServiceService>();
            var ticketService = IoCWorker.Resolve<ITicketService>();
            var email = e.EmailToProcess.MailMessage;
            try
            {
                // Only the first From address is used. A message without one is recorded as
                // Unsuccess and removed.
                var from = email.From.FirstOrDefault();
                if (from == null)
                {
                    serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Unsuccess, "Message without sender: " + email.Subject, serviceMailbox.Id);
                    e.RemoveEmail = true;
                    return;
                }

                // Blocked senders are dropped without an event. MarkTicketAsSpam lets the message
                // through and only flags a new ticket as spam further down.
                var blackListAction = IoCWorker.Resolve<IEmailBlackListService>().CheckEmailInBlacklist(email, serviceMailbox.Id);
                if (blackListAction == EmailBlackListActionEnum.BlockEmail)
                {
                    e.RemoveEmail = true;
                    return;
                }

                bool rejectEmail;
                // Messages ignored by the mailbox's conditions are removed without an event.
                if (CheckMailboxConditions.IgnoreEmail(serviceMailbox.Id, email, out rejectEmail))
                {
                    e.RemoveEmail = true;
                    return;
                }

                // Messages detected as repeated are recorded as CyclicEmail events and removed
                // without creating a ticket or a ticket message.
                if (CyclicEmailDetector.TestIsEmailIsCyclicThreadSafe(email))
                {
                    serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.CyclicEmail, "Repeated message from " + from.Address + ": " + email.Subject, serviceMailbox.Id);
                    e.RemoveEmail = true;
                    return;
                }

                // The sender is matched to an account by address. An unknown sender gets a new
                // end-user account in the default language unless the mailbox sets NoNewAccounts.
                var submitter = MembershipR.GetUserByEmail(from.Address);
                if (submitter == null && !serviceMailbox.NoNewAccounts)
                {
                    submitter = MembershipR.CreateAccountFromEmail(from.Address, from.DisplayName, RequestorConfig.loadedConfig.DefaultLanguage, RolesEnum.EndUser, ActionInterfaceSourceEnum.Email);
                    if (submitter != null)
                        serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Account, "Account created for " + from.Address, serviceMailbox.Id);
                }
                // Covers both NoNewAccounts and a failed account creation: the message is recorded
                // as Unsuccess and removed.
                if (submitter == null)
                {
                    serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Unsuccess, "No account for " + from.Address + ": " + email.Subject, serviceMailbox.Id);
                    e.RemoveEmail = true;
                    return;
                }

                var attachments = GetAttachments(email);
                var deliveredFrom = new EmailAddressWithFriendlyName { EmailAddress = from.Address, FriendlyName = from.DisplayName };
                var deliveredTo = ToDelivered(email.To);
                var deliveredReplyTo = ToDelivered(email.ReplyTo);
                var deliveredCc = ToDelivered(email.CC);
                var deliveredBcc = ToDelivered(email.Bcc);
                // The HTML body is stored whenever the message has one. The html flag is false
                // when the mailbox prefers plain text, so the content is marked as plain while the
                // HTML is still kept.
                string bodyHtml = email.HasBodyHtml ? email.BodyHtml : null;
                bool html = email.HasBodyHtml && !serviceMailbox.PreferPlainText;

                // A subject naming an existing ticket adds the message to that ticket even when
                // the mailbox sets NoNewTickets; that flag applies only to creating tickets.
                var ticket = FindTicket(ticketService, email.Subject);
                if (ticket != null)
                {
                    ticketService.InsertUserMessage(ticket.Id, submitter.UserProviderKey, submitter.FullName, null, null, email.Subject, email.BodyText, bodyHtml, html,
                        false, false, false, false, TicketUserMessageSourceEnum.Email, attachments, e.EmailToProcess.UniqueId,
                        deliveredFrom, deliveredTo, deliveredReplyTo, deliveredCc, deliveredBcc, ActionInterfaceSourceEnum.Email);
                    serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Success, "Message added to " + ticket.TicketREF + ": " + email.Subject, serviceMailbox.Id);
                }
                else if (!serviceMailbox.NoNewTickets)
                {
                    string ticketREF;
                    int ticketId;
                    // The customer is bound only when the mailbox's BindCustomer is set, and the
                    // spam flag follows the blacklist result above. The mail's UniqueId and the
                    // delivered addresses are stored with the ticket.
                    ticketService.InsertTicket(serviceMailbox.TicketType, null, serviceMailbox.ServiceId, serviceMailbox.Id, email.Subject, submitter.UserProviderKey, null, null,
                        email.BodyText, bodyHtml, html, TicketSourceEnum.Email, attachments, null, null, null, null, null, null, null, null,
                        serviceMailbox.BindCustomer ? serviceMailbox.CustomerId : null, false, null, null, null, null, null,
                        e.EmailToProcess.UniqueId, deliveredFrom, deliveredTo, deliveredReplyTo, deliveredCc, deliveredBcc, null,
                        blackListAction == EmailBlackListActionEnum.MarkTicketAsSpam, ActionInterfaceSourceEnum.Email, null, out ticketREF, out ticketId);
                    serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Success, "Ticket " + ticketREF + " created: " + email.Subject, serviceMailbox.Id);
                }
                else
                {
                    // Rejected because of NoNewTickets: an event is recorded, and the message is
                    // still removed below.
                    serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Unsuccess, "New tickets are not accepted: " + email.Subject, serviceMailbox.Id);
                }
                // Reached after each of the three branches above, including the rejection.
                e.RemoveEmail = true;
            }
            catch (Exception ex)
            {
                // On an exception RemoveEmail stays unset, so the message is not flagged for
                // removal; the error is logged and stored as an Error event.
                Logs.AddDownloadEmailErrorLog(ex);
                serviceService.InsertServiceMailboxEvent(ServiceMailboxEventTypeEnum.Error, ex.Message, serviceMailbox.Id);
            }
        }

        /// <summary>
        /// The ticket whose reference (with the configured prefix, if any) stands in the subject.
        /// </summary>
        private static Ticket FindTicket(ITicketService ticketService, string subject)
        {
            // A null or empty subject finds nothing.
            if (string.IsNullOrEmpty(subject))
                return null;
            // A null or empty prefix accepts every regex match.
            string prefix = RequestorConfig.loadedConfig.TicketRefPrefixValdeRia ?? "";
            foreach (Match match in TicketRefRegex.Matches(subject))
            {
                // With a prefix set, the text before the match must end with it. For example, with
                // prefix "#", "Re: #ABC-12" is tried, while a bare "ABC-12" is skipped.
                if (prefix.Length > 0 && !subject.Substring(0, match.Index).EndsWith(prefix))
                    continue;
                TicketTypeEnum ticketType;
                int ticketTypeIdREF;
                // A match must also parse as a ticket reference and belong to an existing ticket.
                // The first match that does wins; later references in the subject are tried only
                // when earlier ones fail.
                if (Ticket.ParseTicketREF(match.Value, out ticketType, out ticketTypeIdREF))
                {
                    var ticket = ticketService.GetTicket(match.Value);
                    if (ticket != null)
                        return ticket;
                }
            }
            return null;
        }

        private static EmailAddressWithFriendlyName[] ToDelivered(Rebex.Mime.Headers.MailAddressCollection addresses)
        {
            // Copies the address and display name of each entry; an empty collection gives an
            // empty array.
            return addresses.Select(a => new EmailAddressWithFriendlyName { EmailAddress = a.Address, FriendlyName = a.DisplayName }).ToArray();
        }

        /// <summary>
        /// The message's attachments and its inline images (by their content id).
        /// </summary>
        private static List<Attachment> GetAttachments(MailMessage email)
        {
            // Regular attachments are listed first, each copied whole with its file name and media
            // type.
            var result = email.Attachments.Select(a => new Attachment
            {
                FileName = a.FileName,
                ContentType = a.MediaType,
                ContentLength = (int)a.GetContentLength(),
                Data = a.ContentMessage.ToByteArray()
            }).ToList();
            // Inline resources follow, read through a stream and marked Embedded with their
            // ContentId. A resource without a file name is named by its ContentId.
            foreach (var resource in email.Resources)
            {
                using (var ms = new MemoryStream())
                {
                    resource.GetContentStream().CopyTo(ms);
                    result.Add(new Attachment
                    {
                        FileName = resource.FileName ?? resource.ContentId,
                        ContentType = resource.MediaType,
                        ContentLength = (int)ms.Length,
                        Data = ms.ToArray(),
                        Embedded = true,
                        ContentId = resource.ContentId
                    });
                }
            }
            return result;
        }

        #endregion
    }
}
