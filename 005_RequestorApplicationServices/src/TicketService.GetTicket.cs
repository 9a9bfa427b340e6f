/*
 * Looks up tickets and answers access questions about them, either by numeric id or by a ticket
 * reference string. Every reference-based method first calls TicketREF2TicketTypeAndIdREF, which
 * returns an operation result and gives back a ticket type and a type-specific id. When that parse
 * fails, the getters throw an Exception carrying the result's message, while TicketExists returns
 * false instead. Methods that take userProviderKey and the two operator flags hand them to the
 * repositories, so visibility is decided there. GetTicketForTicketView by id turns the id into a
 * reference and reuses the reference path, and two getters can also mark the ticket's
 * notifications as read for the caller.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services /* DO NOT CHANGE */
{
    public partial class TicketService
    {
        /// <summary>
        /// Loads by primary key with no user or role filtering, unlike the overloads that take
        /// userProviderKey and the operator flags.
        /// </summary>
        public Ticket GetTicket(int id)
        {
            return _ticketRepository.Get(id);
        }

        public Domain.Model.Entities.Ticket GetTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            return _ticketRepository.GetTicket(ticketId, userProviderKey, isOperator, isSuperOperator);
        }

        /// <summary>
        /// Three outcomes: an unparseable reference throws, a parsed reference with no matching
        /// ticket returns null, and otherwise the ticket is returned, optionally marking its
        /// notifications as read.
        /// </summary>
        public Ticket GetTicket(string ticketREF, string userProviderKey = null, bool setNotificationAsRead = false)
        {
            TicketTypeEnum ticketType;
            int ticketTypeIdREF;
            Domain.Model.OperationMessages.OperationMessage result = TicketREF2TicketTypeAndIdREF(ticketREF, out ticketType, out ticketTypeIdREF);
            if (result.Success)
            {
                Ticket ticket = _ticketRepository.GetTicket(ticketType, ticketTypeIdREF);

                // Marking as read needs all three conditions: the flag is true, a non-empty user
                // key is given and a ticket was found; if any one is missing, the lookup still
                // succeeds but no notification state changes.
                if (setNotificationAsRead)
                {
                    if (!string.IsNullOrEmpty(userProviderKey))
                    {
                        if (ticket != null)
                        {
                            _notificationService.SetAsRead(ticket.Id, userProviderKey, DateTime.UtcNow);
                        }
                    }
                }

                return ticket;
            }
            throw new Exception(result.Message);
        }

        /// <summary>
        /// Goes through the same parse as GetTicket, but returns only the id, which is nullable so
        /// the repository can report that no ticket exists.
        /// </summary>
        public int? GetTicketId(string ticketREF)
        {
            TicketTypeEnum ticketType;
            int ticketTypeIdREF;
            Domain.Model.OperationMessages.OperationMessage result = TicketREF2TicketTypeAndIdREF(ticketREF, out ticketType, out ticketTypeIdREF);
            if (result.Success)
            {
               return _ticketRepository.GetTicketId(ticketType, ticketTypeIdREF);
            }
            throw new Exception(result.Message);
        }

        public string GetTicketREF(int ticketId)
        {
            return _ticketRepository.GetTicketREF(ticketId);
        }

        public bool TicketExists(int ticketId)
        {
            // Existence is checked through a query with Any rather than by loading the entity.
            return _ticketRepository.Query().Any(x => x.Id == ticketId);
        }

        /// <summary>
        /// Unlike the getters, a badly formed reference is reported as "does not exist" instead of
        /// throwing, so callers can test arbitrary input safely.
        /// </summary>
        public bool TicketExists(string ticketREF)
        {
            TicketTypeEnum ticketType;
            int ticketTypeIdREF;
            Domain.Model.OperationMessages.OperationMessage result = TicketREF2TicketTypeAndIdREF(ticketREF, out ticketType, out ticketTypeIdREF);
            if (result.Success)
            {
                return _ticketRepository.TicketExists(ticketType, ticketTypeIdREF);
            }
            return false;
        }

        /// <summary>
        /// Translates a reference used by another system into this system's own reference; such
        /// mappings are written by InsertUserMessage from e-mail subjects. Only the first matching
        /// row is used, and null means no mapping exists.
        /// </summary>
        public string GetMyTicketRefFromOtherTicketRef(string otherTicketRef)
        {
            TicketOtherRequestorTicketRef ticketOtherRequestorTicketRef = _ticketOtherRequestorTicketRefRepository.Query().FirstOrDefault(x => x.TicketREF == otherTicketRef);
            if (ticketOtherRequestorTicketRef == null)
            {
                return null;
            }
            return ticketOtherRequestorTicketRef.Ticket.TicketREF;
        }

        public List<Ticket> GetTickets(List<int> ticketIds, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            return _ticketRepository.GetTickets(ticketIds, userProviderKey, isOperator, isSuperOperator);
        }

        public bool CanAccessTicket(TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            return _ticketRepository.CanAccessTicket(ticketType, ticketTypeIdREF, userProviderKey, isOperator, isSuperOperator);
        }
        
        public bool CanAccessTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, Domain.Enumerations.BaseTicketSetEnum baseTicketSet = Domain.Enumerations.BaseTicketSetEnum.Standard)
        {
            return _ticketRepository.CanAccessTicket(ticketId, userProviderKey, isOperator, isSuperOperator, baseTicketSet);
        }

        public bool CanAccessTicketMessage(int ticketMessageId, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            // Access to a message means it appears in the message query filtered for this user and
            // role; the id is then searched within that filtered set.
            return _ticketMessageRepository.QueryTicketMessages(userProviderKey, isOperator, isSuperOperator).Where(x => x.Id == ticketMessageId).Any();
        }

        public bool CanUserSeePrivateMessages(string userProviderKey, bool isOperator, bool isSuperOperator, Ticket ticket)
        {
            return _ticketMessageRepository.CanUserSeePrivateMessages(userProviderKey, isOperator, isSuperOperator, ticket);
        }

        public Requestor.Domain.Model.DataTypes.TicketAccessResult GetTicketAccess(Ticket ticket)
        {
            return _ticketRepository.GetTicketAccess(ticket);
        }

        /// <summary>
        /// A null reference for the id short-circuits to null, whereas an unparseable reference in
        /// the overload below throws.
        /// </summary>
        public Requestor.Domain.Model.DataTypes.TicketViewResult GetTicketForTicketView(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, bool setNotificationAsRead = false)
        {
            string ticketREF = GetTicketREF(ticketId);

            if (ticketREF != null)
            {
                return GetTicketForTicketView( ticketREF,  userProviderKey,  isOperator,  isSuperOperator, setNotificationAsRead);
            }
            return null;
        }

        public Requestor.Domain.Model.DataTypes.TicketViewResult GetTicketForTicketView(string ticketREF, string userProviderKey, bool isOperator, bool isSuperOperator, bool setNotificationAsRead = false)
        {
            TicketTypeEnum ticketType;
            int ticketTypeIdREF;
            Domain.Model.OperationMessages.OperationMessage result = TicketREF2TicketTypeAndIdREF(ticketREF, out ticketType, out ticketTypeIdREF);
            if (result.Success)
            {
                Domain.Model.DataTypes.TicketViewResult r = _ticketRepository.GetTicketForTicketView(ticketType, ticketTypeIdREF, userProviderKey, isOperator, isSuperOperator);
                // Access details are worked out from the loaded ticket and attached to the view
                // result before any notification is marked read.
                r.access = GetTicketAccess(r.ticket);

                if (setNotificationAsRead)
                {
                    // Unlike GetTicket by reference, this path does not check userProviderKey for
                    // empty before marking notifications read.
                    if (r.ticket != null)
                    {
                        _notificationService.SetAsRead(r.ticket.Id, userProviderKey, DateTime.UtcNow);
                    }
                }

                return r;
            }
            throw new Exception(result.Message);
        }
        
        /// <summary>
        /// Filtered counterpart of GetTicket by reference: the user key and role flags restrict the
        /// result, and no notification state is changed.
        /// </summary>
        public Ticket GetTicket(string ticketREF, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            TicketTypeEnum ticketType;
            int ticketTypeIdREF;
            Domain.Model.OperationMessages.OperationMessage result = TicketREF2TicketTypeAndIdREF(ticketREF, out ticketType, out ticketTypeIdREF);
            if (result.Success)
            {
                return _ticketRepository.GetTicket(ticketType, ticketTypeIdREF, userProviderKey, isOperator, isSuperOperator);
            }
            throw new Exception(result.Message);
        }
    }
}
