/*
 * Typed repository for Product entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IProductRepository : IGenericRepository<Product>, IRepositoryBase
    {
    }
}
