/*
 * Gives StopWatch entities the GenericRepository operations, adding nothing else.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class StopWatchRepository : GenericRepository<StopWatch>, IStopWatchRepository
    {
    }
}
