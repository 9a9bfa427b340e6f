/*
 * Typed repository for ReportCondition entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IReportConditionRepository : IGenericRepository<ReportCondition>, IRepositoryBase
    {
    }
}
