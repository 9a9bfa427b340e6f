/*
 * Repository contract for Activity; inherits generic and base members, adds none.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IActivityRepository : IGenericRepository<Activity>, IRepositoryBase
    {
    }
}
