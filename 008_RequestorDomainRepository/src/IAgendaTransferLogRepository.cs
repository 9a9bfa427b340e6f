/*
 * Repository contract for AgendaTransferLog; inherits generic and base members, adds none.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAgendaTransferLogRepository : IGenericRepository<AgendaTransferLog>, IRepositoryBase
    {
    }
}
