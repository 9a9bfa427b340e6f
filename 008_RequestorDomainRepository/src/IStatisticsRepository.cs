/*
 * Typed repository for Statistics entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IStatisticsRepository : IGenericRepository<Statistics>, IRepositoryBase
    {
    }
}
