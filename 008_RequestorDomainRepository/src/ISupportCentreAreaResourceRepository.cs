/*
 * Typed repository for SupportCentreAreaResource entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISupportCentreAreaResourceRepository : IGenericRepository<SupportCentreAreaResource>, IRepositoryBase
    {
    }
}
