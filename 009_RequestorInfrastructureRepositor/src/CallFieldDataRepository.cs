/*
 * Call field data repository; it declares no members of its own.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallFieldDataRepository : GenericRepository<CallFieldData>, ICallFieldDataRepository
    {
    }
}
