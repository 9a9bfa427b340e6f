/*
 * Declares the outgoing email queue. The Insert overloads add a message with rising detail, from
 * one recipient up to To, Cc and Bcc arrays with sender, ticket message and service mailbox.
 * GetEmailsToSend, Update and Delete let a caller fetch queued items and then update or remove
 * each one.
 */
#region usings

using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

#endregion


namespace Requestor.Application.Interfaces
{
    public interface IEmailQueueService
    {
        /// <summary>
        /// Only this overload gives toFriendlyName a default of null.
        /// </summary>
        void Insert(string subject, string body, bool html, string toAddress, string toFriendlyName = null);
        void Insert(string subject, string body, bool html, string toAddress, string toFriendlyName, string fromAddress, string fromFriendlyName);
        void Insert(string subject, string body, bool html, string toAddress, string toFriendlyName,
            string fromAddress, string fromFriendlyName, TicketUserMessage ticketUserMessage, ServiceMailbox serviceMailbox);

        void Insert(string subject, string body, bool html, string[] emailsTo, string toFriendlyName, string[] emailsToCc, string[] emailsToBcc,
            string fromAddress, string fromFriendlyName, TicketUserMessage ticketUserMessage, ServiceMailbox serviceMailbox);
        List<EmailQueueItem> GetEmailsToSend();
        void Delete(EmailQueueItem emailQueueItem);
        void Update(EmailQueueItem emailQueueItem);
        IQueryable<EmailQueueItem> GetEmailQueue();

        /// <summary>
        /// Delete by id returns a bool, while Delete of an item returns nothing.
        /// </summary>
        bool Delete(int id);
    }
}
