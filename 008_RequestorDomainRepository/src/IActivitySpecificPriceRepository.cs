/*
 * Repository contract for ActivitySpecificPrice; inherits generic and base members, adds none.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IActivitySpecificPriceRepository : IGenericRepository<ActivitySpecificPrice>, IRepositoryBase
    {
    }
}
