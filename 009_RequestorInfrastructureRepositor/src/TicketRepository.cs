using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;
using Requestor.Domain.Enumerations;
using LinqKit;
using System.Data.Entity;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        TicketMessageRepository _ticketMessageRepository;
        public TicketRepository(TicketMessageRepository ticketMessageRepository)
        {
            _ticketMessageRepository = ticketMessageRepository;
        }

        public IQueryable<Ticket> QueryWithRights(string userProviderKey, bool isOperator, bool isSuperOperator)
        {
            // The filter is built from the caller's key, both role flags and the widest set, so
            // the same user can see different tickets as operator or senior operator.
            var whereClause = WhereRights(userProviderKey, isOperator, isSuperOperator, BaseTicketSetEnum.SuperOperator, true);
            // The result stays an IQueryable, so callers can add further filters before Entity
            // Framework runs the query.
            return dbSet.Where(whereClause);
        }
    }
}
