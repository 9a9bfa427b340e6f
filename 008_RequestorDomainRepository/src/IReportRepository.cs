/*
 * Typed repository for Report entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IReportRepository : IGenericRepository<Report>, IRepositoryBase
    {
    }
}
