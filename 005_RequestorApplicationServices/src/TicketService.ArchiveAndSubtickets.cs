/*
 * Archives and unarchives tickets with rights checks, decides whether a user may edit or delete a
 * message or split a ticket, and walks the parent/child tree of related tickets. Archiving records
 * a system message and then saves through the shared unit of work. The message and split checks
 * return false whenever their switch in the loaded Requestor config is off. The tree methods query
 * the related-ticket repository for TreeRelation rows, read TicketIdFrom as the parent and
 * TicketIdTo as the child, and recurse one query per level. Several other methods just hand calls
 * on to repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Config;
using Requestor.Application.Core;
using Rebex.Mail;
using Rebex.Mime.Headers;
using System.Web;
using System.Linq.Expressions;
using LinqKit;
using System.Collections.Concurrent;
using PhoneNumbers;


namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// Returns an OperationMessage instead of throwing, and force skips both CanArchive and
        /// CanUnarchive. When archiving, a null userProviderKey records TicketArchived, and any
        /// other key records TicketArchivedByUser. Unarchiving always records
        /// TicketUnarchivedByUser.
        /// </summary>
        public OperationMessage SetArchived(Ticket ticket, bool archived, string userProviderKey, bool isSuperOperator, string userFullName = null, bool force = false)
        {
            if (archived)
            {
                if (force || ticket.CanArchive(userProviderKey, isSuperOperator))
                {
                    ticket.Archived = true;
                    // ArchivedUTC is set together with Archived, and unarchiving clears it to
                    // null, so a timestamp is present only while the ticket is archived.
                    ticket.ArchivedUTC = DateTime.UtcNow;
                    InsertSysMessage(ticket, userProviderKey == null ? TicketSysMessageResourceEnum.TicketArchived : TicketSysMessageResourceEnum.TicketArchivedByUser, false, userFullName, userProviderKey);
                    // Runs after InsertSysMessage, so the archive flag and the system message are
                    // persisted by the same SaveChanges call.
                    _unitOfWork.SaveChanges();
                    return new OperationMessage("OK", MessageType.Success);
                }
                else
                {
                    return new OperationMessage("Insufficient rights to archive.", MessageType.Error);
                }
            }
            else if (!archived)
            {
                if (force || ticket.CanUnarchive(userProviderKey, isSuperOperator))
                {
                    ticket.Archived = false;
                    ticket.ArchivedUTC = null;
                    InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketUnarchivedByUser, false, userFullName, userProviderKey);
                    _unitOfWork.SaveChanges();
                    return new OperationMessage("OK", MessageType.Success);
                }
                else
                {
                    return new OperationMessage("Insufficient rights to unarchive.", MessageType.Error);
                }
            }
            else
            {
                return new OperationMessage("SetArchived() error", MessageType.Error);
            }
        }

        /// <summary>
        /// This bulk overload does no rights check, writes no system message and never calls
        /// SaveChanges here; all of that is left to the repository method.
        /// </summary>
        public void SetArchived(List<Ticket> tickets)
        {
            _ticketRepository.SetArchived(tickets);
        }

        public bool WasThereAnyTicket()
        {
            return _ticketCounterRepository.WasThereAnyTicket();
        }

        public void RefreshLastActivityDate(Ticket ticket)
        {
            // The timestamp is in UTC, and the change is saved at once instead of waiting for a
            // later SaveChanges.
            ticket.LastActivityDateUtc = DateTime.UtcNow;
            _ticketRepository.Update(ticket);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Authorship depends on OperatorKey. If it is null, the message came from a user and
        /// UserProviderKey must equal the caller; otherwise OperatorKey must equal the caller. For
        /// example, a message with OperatorKey "op1" and UserProviderKey "u1" can be edited by
        /// "op1" but not by "u1".
        /// </summary>
        public bool CanEditMessage(TicketUserMessage ticketUserMessage, string userProviderKey)
        {
            if (RequestorConfig.loadedConfig.TicketMessageAllowEdit)
            {
                //ticket must be open
                //message must not be deleted
                //message must be created by me (operator / user)
                //message must not sent via email
                //message must not be imported via email
                //message must not be forwarded
                if (!ticketUserMessage.Ticket.Closed && !ticketUserMessage.Deleted &&
                    ((ticketUserMessage.OperatorKey == null && ticketUserMessage.UserProviderKey == userProviderKey) ||
                    (ticketUserMessage.OperatorKey != null && ticketUserMessage.OperatorKey == userProviderKey)) &&
                    (!ticketUserMessage.SentViaOutboundEmail && ticketUserMessage.Source != TicketUserMessageSourceEnum.Email) &&
                    !ticketUserMessage.Forwarded)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same authorship and email rules as CanEditMessage, with two differences: the first
        /// message of a ticket can never be deleted, and a ticket manager may delete messages
        /// written by others.
        /// </summary>
        public bool CanDeleteMessage(TicketUserMessage ticketUserMessage, string userProviderKey)
        {
            if (RequestorConfig.loadedConfig.TicketMessageAllowDelete)
            {
                //ticket must be open
                //message must not be deleted
                //message must not be firstMessage
                //message must by created by me (operator / user) or (it must be created by anyone, but I must be manager in ticket (thishappens only for first message))
                //message must not sent via email
                //message must not be imported via email
                //message must not be forwarded
                if (!ticketUserMessage.Ticket.Closed && !ticketUserMessage.FirstMessage && !ticketUserMessage.Deleted &&
                    ((ticketUserMessage.OperatorKey == null && ticketUserMessage.UserProviderKey == userProviderKey) ||
                    (ticketUserMessage.OperatorKey != null && ticketUserMessage.OperatorKey == userProviderKey) ||
                    (ticketUserMessage.Ticket.IsManager(userProviderKey))) &&
                    (!ticketUserMessage.SentViaOutboundEmail && ticketUserMessage.Source != TicketUserMessageSourceEnum.Email) &&
                    !ticketUserMessage.Forwarded)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
    
        /// <summary>
        /// The caller must be the ticket's current solver, so a ticket with a null SolverKey can
        /// never be split. Private messages are excluded, and who wrote the message is not checked.
        /// </summary>
        public bool CanSplitTicket(TicketUserMessage ticketUserMessage, string userProviderKey)
        {
            if (RequestorConfig.loadedConfig.TicketAllowSplit)
            {
                //ticket must be open
                //message must not be deleted
                //message must not be firstMessage
                //message must be created by solver of ticket
                //message must not be internal
                if (!ticketUserMessage.Ticket.Closed && !ticketUserMessage.FirstMessage && !ticketUserMessage.Deleted && ticketUserMessage.Ticket.SolverKey != null && ticketUserMessage.Ticket.SolverKey == userProviderKey && !ticketUserMessage.Private)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public IQueryable<Ticket> Query()
        {
            return _ticketRepository.Query();
        }

        /// <summary>
        /// Which tickets are visible for the given key and operator flags is decided entirely by
        /// the repository.
        /// </summary>
        public IQueryable<Ticket> QueryWithRights(string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            return _ticketRepository.QueryWithRights(userProviderKey, isOperator, isSuperOperator);
        }

        public IQueryable<TicketSysMessage> AllSystemMessageAsQueryable()
        {
            return _ticketSysMessageRepository.Query();
        }

        public bool DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages(int mailboxId, string uniqueId)
        {
            return _ticketUserMessageRepository.DoesAlreadyExistFreshEmailUniqueIdInTicketUserMessages(mailboxId, uniqueId);
        }

        public bool IsThereAnyEmailAddressTraceInMessages(int ticketId, string emailAddress)
        {
            //first condition, when message is sentViaOutboundEmail check To, Cc and Bcc fields directly
            //second condition, when message is sourced as incoming email, check its delivered addresses and its sender
            return _ticketUserMessageRepository.Query().Any(x => x.TicketId == ticketId && 
                ((x.SentViaOutboundEmail && (x.SentViaOutboundEmailTo.ToLower().Contains(emailAddress.ToLower()) || x.SentViaOutboundEmailCc.ToLower().Contains(emailAddress.ToLower()) || x.SentViaOutboundEmailBcc.ToLower().Contains(emailAddress.ToLower())) || (x.Source == TicketUserMessageSourceEnum.Email && (x.DeliveredEmails.Select(y => y.EmailAddress.ToLower()).Contains(emailAddress.ToLower()) || x.DeliveredEmailFrom == emailAddress.ToLower())))
                ));
        }

        public List<int> GetTicketRelatedTicketsWhichHasParent(List<int> ticketIds)
        {
            // Returns only the direct children of the given tickets, one id per relation row, so a
            // child linked from two listed parents appears twice.
            return _ticketRelatedTicketRepository.Query().Where(wh => wh.RelationType == TicketRelationTypeEnum.TreeRelation && ticketIds.Contains(wh.TicketIdFrom)).Select(sl => sl.TicketIdTo).ToList();
        }

        public List<int> GetTicketRelatedTicketsSubticket(int ticketId)
        {
            // Direct children come first, and deeper descendants are appended after them. For
            // example, with 1→{2,3} and 2→{4}, calling with 1 gives [2,3,4]. Recursion stops at
            // tickets that have no tree children.
            List<int> allSubtickets = _ticketRelatedTicketRepository.Query().Where(wh => wh.RelationType == TicketRelationTypeEnum.TreeRelation && wh.TicketIdFrom == ticketId).Select(sl => sl.TicketIdTo).ToList();
            List<int> midSubtickets = new List<int>();
            

            foreach (int item in allSubtickets)
            {
                midSubtickets.AddRange(GetTicketRelatedTicketsSubticket(item));
            }
            allSubtickets.AddRange(midSubtickets);
            return allSubtickets;
        }

        public List<Ticket> GetUnclosedSubtickets(int ticketId)
        {
            // Recursion goes through closed children too, so an open grandchild below a closed
            // child is still found. The closed filter is applied only when the result is returned.
            List<Ticket> allSubtickets = _ticketRelatedTicketRepository.Query().Where(wh => wh.RelationType == TicketRelationTypeEnum.TreeRelation && wh.TicketIdFrom == ticketId).Select(sl => sl.TicketTo).ToList();
            List<Ticket> midSubtickets = new List<Ticket>();

            foreach (Ticket item in allSubtickets)
            {
                midSubtickets.AddRange(GetUnclosedSubtickets(item.Id));
            }

            allSubtickets.AddRange(midSubtickets);
            return allSubtickets.Where(wh => !wh.Closed).ToList();
        }

        private bool IsThereAnyUnclosedSubticket(int ticketId)
        {
            List<Ticket> allssubtickets = _ticketRelatedTicketRepository.Query().Where(wh => wh.RelationType == TicketRelationTypeEnum.TreeRelation && wh.TicketIdFrom == ticketId).Select(sl => sl.TicketTo).ToList();

            // Checks direct children before descending and returns true at the first open ticket
            // found, so deeper levels are queried only when every child at this level is closed.
            if (allssubtickets.Any(x => x.Closed == false))
            {
                return true;
            }
            else
            {
                foreach (Ticket item in allssubtickets)
                {
                    if(IsThereAnyUnclosedSubticket(item.Id))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public Ticket GetParentTicket(int ticketId)
        {
            // Treats the first tree relation pointing at this ticket as its parent. A root ticket
            // has no such row and yields null.
            TicketRelatedTicket ticketRelTicket = _ticketRelatedTicketRepository.Query().FirstOrDefault(fr => fr.TicketIdTo == ticketId && fr.RelationType == TicketRelationTypeEnum.TreeRelation);
            if(ticketRelTicket == null)
            {
                return null;
            }
            return ticketRelTicket.TicketFrom;
        }

        /// <summary>
        /// Get path tu top parent ticket
        /// /parent_1_id/parent_x_id
        /// </summary>
        public void GetTicketRootPath(int ticketId, ref List<int> rootPathTicketIds)
        {
            // Parent ids are appended nearest first, one query per level, into the list the caller
            // passes in, which must not be null. For example, if 4's parent is 2 and 2's parent is
            // 1, calling with 4 appends [2,1]. The ticket's own id is not added.
            TicketRelatedTicket ticketRelTicket = _ticketRelatedTicketRepository.Query().FirstOrDefault(fr => fr.TicketIdTo == ticketId && fr.RelationType == TicketRelationTypeEnum.TreeRelation);
            if (ticketRelTicket != null)
            {
                rootPathTicketIds.Add(ticketRelTicket.TicketIdFrom);
                GetTicketRootPath(ticketRelTicket.TicketIdFrom, ref rootPathTicketIds);
            }
        }

        public Ticket GetTicketRootParent(int ticketId)
        {
            // Climbs parent links until a ticket has no parent and loads that one with GetTicket.
            // A ticket without a parent therefore returns itself.
            TicketRelatedTicket ticketRelTicket = _ticketRelatedTicketRepository.Query().FirstOrDefault(fr => fr.TicketIdTo == ticketId && fr.RelationType == TicketRelationTypeEnum.TreeRelation);
            if (ticketRelTicket != null)
            {
                return GetTicketRootParent(ticketRelTicket.TicketIdFrom);
            }
            else
            {
                return GetTicket(ticketId);
            }
        }

        public bool CanSaveCustomForms(Ticket ticket)
        {
            // Custom forms can be saved only while the ticket is open; archiving does not affect
            // this.
            return !ticket.Closed;
        }
    }
}
