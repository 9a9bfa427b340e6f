/*
 * Typed repository for CustomerGroup entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerGroupRepository : IGenericRepository<CustomerGroup>, IRepositoryBase
    {
    }
}
