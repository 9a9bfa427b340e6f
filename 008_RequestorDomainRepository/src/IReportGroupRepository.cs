/*
 * Typed repository for ReportGroup entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IReportGroupRepository : IGenericRepository<ReportGroup>, IRepositoryBase
    {
    }
}
