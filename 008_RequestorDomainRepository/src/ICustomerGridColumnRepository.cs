/*
 * Typed repository for CustomerGridColumn entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerGridColumnRepository : IGenericRepository<CustomerGridColumn>, IRepositoryBase
    {
    }
}
