/*
 * Typed repository for ConfigurationItemFieldItem entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemFieldItemRepository : IGenericRepository<ConfigurationItemFieldItem>, IRepositoryBase
    {
    }
}
