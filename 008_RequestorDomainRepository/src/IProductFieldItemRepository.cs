/*
 * Typed repository for ProductFieldItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IProductFieldItemRepository : IGenericRepository<ProductFieldItem>, IRepositoryBase
    {
    }
}
