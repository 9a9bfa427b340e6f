/*
 * Call field item repository, adding nothing to the generic base class.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallFieldItemRepository : GenericRepository<CallFieldItem>, ICallFieldItemRepository
    {
    }
}
