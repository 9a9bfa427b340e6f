/*
 * Loads one Satisfaction record together with a ticket's TicketSatisfaction and the matching
 * options, all in a single projected query.
 */
using System;
using System.Linq;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
    public class SatisfactionRepository : GenericRepository<Satisfaction>, ISatisfactionRepository
    {
        /// <summary>
        /// Returns null when no Satisfaction has this id, and TicketSatisfaction is null when the
        /// ticket has none. Options are kept where Type and OptionType have the same int value; for
        /// example, both with value 2 match.
        /// </summary>
        public SatisfactionResult GetSatisfactionForTicket(int id, int ticketId)
        {
            return context.Satisfactions.Where(wh=>wh.Id == id).Select(sl => new SatisfactionResult
            {
                Satisfaction = sl,
                TicketSatisfaction = context.TicketSatisfactions.Where(fr => fr.TicketId == ticketId && fr.SatisfactionId == id).FirstOrDefault(),
                SelectedSatisfactionOption = context.SatisfactionOptions.Where(wh=>wh.SatisfactionId == sl.Id && (int) wh.Type == (int) sl.OptionType).AsEnumerable()

            }).FirstOrDefault();
        }
    }
}
