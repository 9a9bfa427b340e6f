/*
 * Typed repository for CustomerFieldItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerFieldItemRepository : IGenericRepository<CustomerFieldItem>, IRepositoryBase
    {
    }
}
