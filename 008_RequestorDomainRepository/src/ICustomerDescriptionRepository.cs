/*
 * Typed repository for CustomerDescription entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerDescriptionRepository : IGenericRepository<CustomerDescription>, IRepositoryBase
    {
    }
}
