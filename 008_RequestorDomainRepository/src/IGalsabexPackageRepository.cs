/*
 * Typed repository for GalsabexPackage entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IGalsabexPackageRepository : IGenericRepository<GalsabexPackage>, IRepositoryBase
    {
    }
}
