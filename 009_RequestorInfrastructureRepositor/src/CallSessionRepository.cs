/*
 * Repository for call sessions that adds nothing beyond the inherited generic operations.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallSessionRepository : GenericRepository<CallSession>, ICallSessionRepository
    {

    }
}
