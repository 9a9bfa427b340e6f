/*
 * Typed repository for CustomerEmailDomain entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerEmailDomainRepository : IGenericRepository<CustomerEmailDomain>, IRepositoryBase
    {
    }
}
