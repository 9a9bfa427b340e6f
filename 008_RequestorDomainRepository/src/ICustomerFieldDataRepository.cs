/*
 * Typed repository for CustomerFieldData entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerFieldDataRepository : IGenericRepository<CustomerFieldData>, IRepositoryBase
    {
    }
}
