/*
 * Typed repository for SupportCentreCategory entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISupportCentreCategoryRepository : IGenericRepository<SupportCentreCategory>, IRepositoryBase
    {
    }
}
