/*
 * Typed repository for ProductFieldData entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IProductFieldDataRepository : IGenericRepository<ProductFieldData>, IRepositoryBase
    {
    }
}
