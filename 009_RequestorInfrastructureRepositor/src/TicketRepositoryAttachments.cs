/*
 * Entity Framework queries for tickets: their attachments, SLA notification candidates, lookups by
 * type and reference number or by id, access checks, and the services used as a filter. Most
 * lookups chain the predicates from WhereTicketId and WhereRights onto dbSet, so the access check
 * runs inside the same SQL query as the lookup. Every attachment method except
 * GetTicketAttachmentsAll goes through GetAttachments. That method returns an unexecuted
 * IQueryable that callers can extend. Methods returning List, bool, Ticket or string run their
 * query at once.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using LinqKit;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Repository;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {

        /// <summary>
        /// Returns every attachment on every message of the ticket, ordered by file name. Unlike
        /// GetAttachments, it applies no rights, deleted-message or embedded-image filter. The
        /// correlated subquery of message ids becomes an IN or EXISTS test in SQL.
        /// </summary>
        public List<TicketUserMessageAttachment> GetTicketAttachmentsAll(int id)
        {
            return context.TicketUserMessageAttachments
                .Select(t1 => new
                {
                    t1,
                    t2s = context.TicketMessages.Where(t2 => t2.TicketId == id).Select(t2 => t2.Id)
                })
                .Where(x => (x.t2s.Contains(x.t1.TicketUserMessageId)))
                .OrderBy(x => (x.t1.FileName))
                .Select(x => x.t1)
                .ToList();
        }

        /// <summary>
        /// Attachments across a whole ticket, restricted to what the user may see; passing attGuids
        /// narrows the result to those file GUIDs.
        /// </summary>
        public IQueryable<TicketUserMessageAttachment> GetTicketAttachments(int id, bool isOperator, bool isSuperOperator, string userProviderKey, IEnumerable<Guid> attGuids = null)
        {
            return GetAttachments(ticketId: id,
                ticketUserMessageId: null,
                isOperator,
                isSuperOperator,
                userProviderKey,
                attGuids);
        }

        /// <summary>
        /// Attachments of a single message; the id is matched against the message Id, with no
        /// ticket restriction.
        /// </summary>
        public IQueryable<TicketUserMessageAttachment> GetUserMessageAttachments(int id, bool isOperator, bool isSuperOperator, string userProviderKey)
        {
            return GetAttachments(ticketId: null,
                ticketUserMessageId: id,
                isOperator,
                isSuperOperator,
                userProviderKey,
                null);
        }

        private IQueryable<TicketUserMessageAttachment> GetAttachments(int? ticketId, int? ticketUserMessageId, bool isOperator, bool isSuperOperator, string userProviderKey, IEnumerable<Guid> attGuids)
        {
            // neide nikdy na derivovanou třídu, tak je vazba pouze na abstraktní ticket messages a ne user messages

            var ticketMessages = PredicateBuilder.New<TicketMessage>(true);
            if (ticketId != null)
            {
                ticketMessages = ticketMessages.And(x => x.TicketId == ticketId.Value);
            }
            if (ticketUserMessageId != null)
            {
                ticketMessages = ticketMessages.And(x => x.Id == ticketUserMessageId);
            }

            // Rights are applied to all message kinds before OfType narrows to user messages;
            // deleted user messages drop out with their attachments.
            var userMessages = context.TicketMessages
                .Where(ticketMessages)
                .Where(_ticketMessageRepository.WhereTicketMessagesUserCanSee(userProviderKey, isOperator, isSuperOperator))
                .OfType<TicketUserMessage>()
                .Where(x => !x.Deleted);

            // An attachment is excluded only when it is both embedded and an image: an embedded
            // PDF or a non-embedded image is kept.
            var userMessagesAttachments = context.TicketUserMessageAttachments
                .Where(x => !x.Embedded || !x.IsImage);

            // The inner join means messages without attachments contribute nothing; the join runs
            // against the filtered message set, so attachments of hidden messages never appear.
            var result = userMessages.Join(userMessagesAttachments, tum => tum.Id, tuma => tuma.TicketUserMessageId, (tum, tuma) => new { tum, tuma })
                .OrderBy(x => x.tuma.FileName)
                .Select(x => x.tuma);

            // Null means no GUID restriction, whereas an empty collection yields no rows.
            if (attGuids != null)
            {
                result = result.Where(tuma => attGuids.Contains(tuma.FileNameGuid));
            }

            return result;
        }

        /// <summary>
        /// Selects open, non-imported tickets with a deadline whose elapsed share of the
        /// created-to-deadline span has reached perc, and which were not yet notified at perc or
        /// higher. Example: created 10:00, deadline 20:00 (600 min), now 16:00: 360*100/600 = 60,
        /// so perc 50 matches. Integer division truncates: 359 minutes gives 59. A zero-minute span
        /// counts as due at once.
        /// </summary>
        public List<Ticket> GetTicketsToSlaNotificate(int perc)
        {
            return dbSet.Where(t => !t.Imported && (t.DeadlineUTC != null) && t.MarkedAsSolvedUTC == null && !t.Closed &&
                                (t.DeadlineLastNotificatedPercentage == null || t.DeadlineLastNotificatedPercentage < perc) &&
                                (DbFunctions.DiffMinutes(t.CreatedUTC, t.DeadlineUTC) == 0 ||
                                DbFunctions.DiffMinutes(t.CreatedUTC, DateTime.UtcNow) * 100 / DbFunctions.DiffMinutes(t.CreatedUTC, t.DeadlineUTC) >= perc))
                                .ToList();
        }

        public Ticket GetTicket(TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            var wi = WhereTicketId(ticketType, ticketTypeIdREF);
            var wr = WhereRights(userProviderKey, isOperator, isSuperOperator);
            // SingleOrDefault throws if the type and reference match more than one visible ticket.
            return dbSet.Where(wi).Where(wr).Select(t => t).SingleOrDefault();
        }

        public Ticket GetTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            var wr = WhereRights(userProviderKey, isOperator, isSuperOperator);
            return dbSet.Where(wr).Where(x => x.Id == ticketId).Select(t => t).SingleOrDefault();
        }

        /// <summary>
        /// No rights filter; FirstOrDefault tolerates duplicates, unlike the rights-checked
        /// overload.
        /// </summary>
        public Ticket GetTicket(TicketTypeEnum ticketType, int ticketTypeIdREF)
        {
            var wi = WhereTicketId(ticketType, ticketTypeIdREF);
            return dbSet.Where(wi).Select(t => t).FirstOrDefault();
        }

        /// <summary>
        /// Existence only, without any rights check.
        /// </summary>
        public bool TicketExists(TicketTypeEnum ticketType, int ticketTypeIdREF)
        {
            var wi = WhereTicketId(ticketType, ticketTypeIdREF);
            return dbSet.Any(wi);
        }

        /// <summary>
        /// Returns null when no ticket matches, because FirstOrDefault runs on a
        /// nullable int.
        /// </summary>
        public int? GetTicketId(TicketTypeEnum ticketType, int ticketTypeIdREF)
        {
            var wi = WhereTicketId(ticketType, ticketTypeIdREF);
            return dbSet.Where(wi).Select(t => (int?)t.Id).FirstOrDefault();
        }

        public string GetTicketREF(int ticketId)
        {
            // Only the two columns that TicketREF needs are read (the Id is known); the throwaway
            // Ticket is built to reuse its formatting.
            var r = dbSet.Where(x => x.Id == ticketId).Select(t => new { t.TicketType, t.TicketTypeIdREF }).FirstOrDefault();
            if (r != null)
            {
                // TicketREF is computed by the entity, so a detached Ticket holding just these
                // fields yields the same string.
                return new Ticket { Id = ticketId, TicketType = r.TicketType, TicketTypeIdREF = r.TicketTypeIdREF }.TicketREF;
            }

            return null;
        }

        public List<Ticket> GetTickets(List<int> ticketIds, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            var wr = WhereRights(userProviderKey, isOperator, isSuperOperator);
            // Ids that do not exist or fail the rights check are silently omitted rather than
            // reported.
            return dbSet.Where(wr).Where(x => ticketIds.Contains(x.Id)).Select(t => t).ToList();
        }

        public bool CanAccessTicket(TicketTypeEnum ticketType, int ticketTypeIdREF, string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            var wi = WhereTicketId(ticketType, ticketTypeIdREF);
            var wr = WhereRights(userProviderKey, isOperator, isSuperOperator);
            return dbSet.Where(wi).Where(wr).Select(t => t).Any();
        }

        /// <summary>
        /// Only this overload passes a ticket set to WhereRights, defaulting to SuperOperator.
        /// </summary>
        public bool CanAccessTicket(int ticketId, string userProviderKey, bool isOperator, bool isSuperOperator, BaseTicketSetEnum baseTicketSet = BaseTicketSetEnum.SuperOperator)
        {
            var wr = WhereRights(userProviderKey, isOperator, isSuperOperator, baseTicketSet);
            return dbSet.Where(x => x.Id == ticketId).Where(wr).Select(t => t).Any();
        }

        public IQueryable<Service> GetAllServicesWithTicketsForFilter(string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            var wr = WhereRights(userProviderKey, isOperator, isSuperOperator);
            // Grouping by Service and taking each key yields each distinct non-deleted,
            // non-department service with at least one ticket the user can see.
            return dbSet.Where(wr).Where(t => t.Service != null && !t.Service.IsDepartment && !t.Service.Deleted).GroupBy(t => t.Service).Select(g => g.Key);
        }
    }
}
