/*
 * Typed repository for SupportCentreArea entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISupportCentreAreaRepository : IGenericRepository<SupportCentreArea>, IRepositoryBase
    {
    }
}
