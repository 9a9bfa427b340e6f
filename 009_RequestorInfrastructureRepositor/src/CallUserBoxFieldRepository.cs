/*
 * Repository for call user box fields that relies entirely on the inherited generic operations.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallUserBoxFieldRepository : GenericRepository<CallUserBoxField>, ICallUserBoxFieldRepository
    {
    }
}
