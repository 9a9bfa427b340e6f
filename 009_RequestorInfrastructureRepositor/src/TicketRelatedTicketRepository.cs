/*
 * Loads relation rows for a ticket, each with its TicketTo loaded. One query mixes outgoing and
 * incoming links under different rules; the other takes every link touching the ticket.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketRelatedTicketRepository : GenericRepository<TicketRelatedTicket>, ITicketRelatedTicketRepository
    {
        public List<TicketRelatedTicket> GetTicketRelatedTickets(int ticketId, bool onlyTreeRelations)
        {
            // Because && binds tighter than ||, this returns outgoing relations from ticketId
            // (tree relations only when onlyTreeRelations is true), plus incoming tree relations.
            // Incoming non-tree relations are excluded even when the flag is false. Results are
            // ordered oldest first by CreatedUTC.
            return this.dbSet.Include(x => x.TicketTo).Where(trt =>
                (onlyTreeRelations ? trt.RelationType == TicketRelationTypeEnum.TreeRelation : true)
                && trt.TicketIdFrom == ticketId
                ||
                (trt.TicketIdTo == ticketId && trt.RelationType == TicketRelationTypeEnum.TreeRelation))
                .OrderBy(trt => trt.CreatedUTC).ToList();
        }

        public List<TicketRelatedTicket> GetTicketRelatedTicketsBothDirections(int ticketId)
        {
            // Takes links in either direction, of any type, in no set order.
            return this.dbSet.Include(x => x.TicketTo).Where(trt => trt.TicketIdFrom == ticketId 
                                                              || trt.TicketIdTo == ticketId).ToList();
        }
    }
}
