/*
 * Typed repository for ProductCategory entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IProductCategoryRepository : IGenericRepository<ProductCategory>, IRepositoryBase
    {
    }
}
