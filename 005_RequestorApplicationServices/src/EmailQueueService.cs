/*
 * Queues outgoing e-mails as EmailQueueItem rows for a sender to pick up later. The Insert
 * overloads all funnel into the widest one. That overload joins the recipient arrays and skips a
 * message already queued with identical content. It also refuses a message with no recipient or a
 * null subject and logs an error instead. GetEmailsToSend hands out items that are waiting or
 * whose sending attempt has gone stale, and the caller then updates or deletes them. Only Insert
 * and Delete by id save on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Log;

namespace Requestor.Application.Services
{
    public class EmailQueueService : IEmailQueueService
    {
        private IUnitOfWork _unitOfWork;
        private IEmailQueueRepository _emailQueueRepository;

        public EmailQueueService(IUnitOfWork unitOfWork, IEmailQueueRepository emailQueueRepository)
        {
            _unitOfWork = unitOfWork;
            _emailQueueRepository = emailQueueRepository;
        }

        public void Insert(string subject, string body, bool html, string toAddress, string toFriendlyName)
        {
            Insert(subject, body, html, toAddress, toFriendlyName, null, null);
        }

        public void Insert(string subject, string body, bool html, string toAddress, string toFriendlyName, string fromAddress, string fromFriendlyName)
        {
            Insert(subject, body, html, toAddress, toFriendlyName, fromAddress, fromFriendlyName, null, null);
        }

        public void Insert(string subject, string body, bool html, string toAddress, string toFriendlyName, string fromAddress, string fromFriendlyName, TicketUserMessage ticketUserMessage, ServiceMailbox serviceMailbox)
        {
            // A single address becomes a one-element array. A null address joins to an empty
            // string, so the message is logged as an error instead of being queued.
            Insert(subject, body, html, new[] { toAddress }, toFriendlyName, null, null, fromAddress, fromFriendlyName, ticketUserMessage, serviceMailbox);
        }

        public void Insert(string subject, string body, bool html, string[] emailsTo, string toFriendlyName, string[] emailsToCc, string[] emailsToBcc, string fromAddress, string fromFriendlyName, TicketUserMessage ticketUserMessage, ServiceMailbox serviceMailbox)
        {
            string to = emailsTo != null ? String.Join(";", emailsTo) : null;
            string toCc = emailsToCc != null ? String.Join(";", emailsToCc) : null;
            string toBcc = emailsToBcc != null ? String.Join(";", emailsToBcc) : null;

            // Check if this email was not inserted twice 
            var searchQuery = _emailQueueRepository.Query().Where(x => x.FromAddress == fromAddress && x.EmailsTo == to && x.EmailsToCc == toCc && x.EmailsToBcc == toBcc && x.Subject == subject && x.Body == body);
            // When a ticket message is given, only a queued item for that same message counts as a
            // duplicate.
            if (ticketUserMessage != null)
            {
                searchQuery = searchQuery.Where(x => x.TicketUserMessageId == ticketUserMessage.Id);
            }
            // If an identical item already exists, the call does nothing and reports nothing.
            if (!searchQuery.Any())
            {
                var utcNow = DateTime.UtcNow;
                if (!String.IsNullOrEmpty(to) && subject != null)
                {
                    var fromParam = fromAddress;
                    // Text fields are cut to their column lengths. The SMTP server comes from the
                    // mailbox when one is given and is otherwise left null. New items start as not
                    // sending and with no attempt recorded.
                    var emailQueueItem = new EmailQueueItem()
                    {
                        Subject = subject.Truncate(256),
                        Body = body,
                        Html = html,
                        FromAddress = fromParam.Truncate(254),
                        FromFriendlyName = fromFriendlyName.Truncate(256),
                        CreatedUTC = utcNow,
                        EmailsTo = to,
                        EmailsToCc = toCc,
                        EmailsToBcc = toBcc,
                        ToFriendlyName = toFriendlyName.Truncate(256),
                        TicketUserMessage = ticketUserMessage,
                        JustSending = false,
                        LastSendingUTC = null,
                        SmtpServerId = serviceMailbox?.SmtpServerId
                    };

                    _emailQueueRepository.Insert(emailQueueItem);

                    _unitOfWork.SaveChanges();
                }
                else
                {
                    Logs.AddErrorLog($"EmailQueueService Insert error (to: {to ?? "-"}, subject: {subject ?? "-"})");
                }
            }
        }

        public List<EmailQueueItem> GetEmailsToSend()
        {
            // An item is due when it is not marked as sending, or when its last attempt began more
            // than an hour ago. At 12:00, an item sending since 10:30 is returned again, while one
            // sending since 11:30 is not. A null LastSendingUTC fails the comparison. Newest items
            // come first.
            var timeLimit = DateTime.UtcNow.AddHours(-1);
            return _emailQueueRepository.Query().Where(x => !x.JustSending || x.LastSendingUTC < timeLimit).OrderByDescending(x => x.CreatedUTC).ToList();
        }

        /// <summary>
        /// Neither this method nor Update saves, so the caller must call SaveChanges on the unit of
        /// work.
        /// </summary>
        public void Delete(EmailQueueItem emailQueueItem)
        {
            _emailQueueRepository.Delete(emailQueueItem);
        }

        public void Update(EmailQueueItem emailQueueItem)
        {
            _emailQueueRepository.Update(emailQueueItem);
        }

        public IQueryable<EmailQueueItem> GetEmailQueue()
        {
            return _emailQueueRepository.Query();
        }

        public bool Delete(int id)
        {
            var item = _emailQueueRepository.Query().Where(eq => eq.Id == id).FirstOrDefault();

            if (item != null)
            {

                _emailQueueRepository.Delete(item);

                _unitOfWork.SaveChanges();

                return true;
            }

            return false;
        }
    }
}
