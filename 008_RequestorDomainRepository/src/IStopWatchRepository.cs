/*
 * Typed repository for StopWatch entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IStopWatchRepository : IGenericRepository<StopWatch>, IRepositoryBase
    {
    }
}
