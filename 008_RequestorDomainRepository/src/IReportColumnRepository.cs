/*
 * Typed repository for ReportColumn entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IReportColumnRepository : IGenericRepository<ReportColumn>, IRepositoryBase
    {
    }
}
