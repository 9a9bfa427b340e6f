/*
 * Typed repository for ConfigurationItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemRepository : IGenericRepository<ConfigurationItem>, IRepositoryBase
    {
    }
}
