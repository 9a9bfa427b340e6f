/*
 * Typed repository for ConfigurationItemField entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemFieldRepository : IGenericRepository<ConfigurationItemField>, IRepositoryBase
    {
    }
}
