/*
 * Declares satisfaction reads: one result with its selected option by string id, or a query over
 * one ticket's results.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Domain.Repository
{
  public interface ITicketSatisfactionRepository : IGenericRepository<TicketSatisfaction>
  {
    SatisfactionResult GetSatisfactionWithSelectedOption(string id);
    IQueryable<SatisfactionResult> GetSatisfactionsInTicket(int ticketId);
  }
}
