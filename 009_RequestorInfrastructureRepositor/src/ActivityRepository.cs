/*
 * Repository for Activity entities; all behavior comes from GenericRepository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ActivityRepository : GenericRepository<Activity>, IActivityRepository
    {
    }
}
