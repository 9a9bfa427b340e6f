/*
 * Builds and inserts system messages on a ticket through a chain of overloads, each forwarding to
 * the next with null for the slots it does not take. The last overload fills six codebook slots
 * and three user key slots, inserts the message and refreshes the ticket's last activity date.
 * Only the three shortest overloads are public. The code here never calls SaveChanges, so
 * committing is left to the surrounding unit of work.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;

namespace Requestor.Application.Services /* DO NOT CHANGE */
{
    public partial class TicketService
    {
        public void InsertSysMessage(Ticket ticket, TicketSysMessageResourceEnum resource, bool isPrivate)
        {
            InsertSysMessage(ticket, resource, isPrivate, null, null);
        }
        public void InsertSysMessage(Ticket ticket, TicketSysMessageResourceEnum resource, bool isPrivate, string codeBook1, string userProviderKey1)
        {
            InsertSysMessage(ticket, resource, isPrivate, codeBook1, userProviderKey1, null, null);
        }

        public void InsertSysMessage(Ticket ticket, TicketSysMessageResourceEnum resource, bool isPrivate, string codeBook1, string userProviderKey1, string codeBook2, string userProviderKey2)
        {
            InsertSysMessage(ticket, resource, isPrivate, codeBook1, userProviderKey1, codeBook2, userProviderKey2, null, null);
        }

        void InsertSysMessage(Ticket ticket, TicketSysMessageResourceEnum resource, bool isPrivate, string codeBook1, string userProviderKey1, string codeBook2, string userProviderKey2, string codeBook3, string userProviderKey3)
        {
            InsertSysMessage(ticket, resource, isPrivate, codeBook1, userProviderKey1, codeBook2, userProviderKey2, codeBook3, userProviderKey3, null, null, null);
        }

        /// <summary>
        /// This overload adds a fourth codebook value but no fourth user key; the full version has
        /// no user key slots beyond the third.
        /// </summary>
        void InsertSysMessage(Ticket ticket, TicketSysMessageResourceEnum resource, bool isPrivate, string codeBook1, string userProviderKey1, string codeBook2, string userProviderKey2, string codeBook3, string userProviderKey3, string codeBook4)
        {
            InsertSysMessage(ticket, resource, isPrivate, codeBook1, userProviderKey1, codeBook2, userProviderKey2, codeBook3, userProviderKey3, codeBook4, null, null);
        }

        void InsertSysMessage(Ticket ticket, TicketSysMessageResourceEnum resource, bool isPrivate, string codeBook1, string userProviderKey1, string codeBook2, string userProviderKey2, string codeBook3, string userProviderKey3, string codeBook4, string codeBook5, string codeBook6)
        {
            // CreatedUTC is stamped here with the current UTC time, so callers cannot supply their
            // own timestamp.
            TicketSysMessage ticketSysMessage = new TicketSysMessage
            {
                Ticket = ticket,
                CreatedUTC = DateTime.UtcNow,
                Private = isPrivate,
                Resource = resource,
                CodeBook1 = codeBook1,
                UserProviderKey1 = userProviderKey1,
                CodeBook2 = codeBook2,
                UserProviderKey2 = userProviderKey2,
                CodeBook3 = codeBook3,
                UserProviderKey3 = userProviderKey3,
                CodeBook4 = codeBook4,
                CodeBook5 = codeBook5,
                CodeBook6 = codeBook6
            };
            _ticketSysMessageRepository.Insert(ticketSysMessage);

            // Every system message counts as ticket activity, whether or not it is private.
            RefreshLastActivityDate(ticket);
        }
    }
}
