/*
 * Call grid column repository; it inherits all operations from the generic base.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallGridColumnRepository : GenericRepository<CallGridColumn>, ICallGridColumnRepository
    {

    }
}
