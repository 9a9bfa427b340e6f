/*
 * Looks up ticket satisfaction rows and projects each into a SatisfactionResult pairing the row
 * with its satisfaction and that satisfaction's options whose type matches its option type. One
 * method matches by URL hash and returns one result; the other matches by ticket and returns a
 * deferred query.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class TicketSatisfactionRepository : GenericRepository<TicketSatisfaction>, ITicketSatisfactionRepository
	{
        #region "Get Satisfaction"

        /// <summary>
        /// Returns the first row whose UrlHash equals id, or the type's default when none matches;
        /// SelectedSatisfactionOption holds every option of type-matching kind, not one chosen
        /// option.
        /// </summary>
        public SatisfactionResult GetSatisfactionWithSelectedOption(string id)
        {
            return context.TicketSatisfactions
                .Where(ts => ts.UrlHash == id)
                .Select(sl => new SatisfactionResult
                {
                    Satisfaction = context.Satisfactions.FirstOrDefault(fr => fr.Id == sl.SatisfactionId),
                    TicketSatisfaction = sl,
                    SelectedSatisfactionOption = context.SatisfactionOptions
                                            .Where(wh => wh.SatisfactionId == sl.SatisfactionId && wh.Type == sl.Satisfaction.OptionType)
                                            .AsEnumerable()
                }).FirstOrDefault();
        }

        #endregion

        #region "Get Ticket Satisfactions"

        /// <summary>
        /// Nothing runs here; the query executes when the caller enumerates it, so the inherited
        /// context must still be usable then.
        /// </summary>
        public IQueryable<SatisfactionResult> GetSatisfactionsInTicket(int ticketId)
        {
            return context.TicketSatisfactions
                .Where(wh => wh.TicketId == ticketId)
                .Select(sl => new SatisfactionResult
                {
                    Satisfaction = context.Satisfactions.FirstOrDefault(fr => fr.Id == sl.SatisfactionId),
                    TicketSatisfaction = sl,
                    SelectedSatisfactionOption = context.SatisfactionOptions
                                            .Where(wh => wh.SatisfactionId == sl.SatisfactionId && wh.Type == sl.Satisfaction.OptionType)
                                            .AsEnumerable()
                });
        }

        #endregion


    }
}
