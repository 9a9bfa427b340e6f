/*
 * Typed repository over CustomerFieldData, the same entity type ICustomerFieldDataRepository uses.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerFieldInCustomerRepository : IGenericRepository<CustomerFieldData>, IRepositoryBase
    {
    }
}
