/*
 * Typed repository for ConfigurationItemTechnicalSupport entities; its body adds no members of its
 * own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemTechnicalSupportRepository : IGenericRepository<ConfigurationItemTechnicalSupport>, IRepositoryBase
    {
    }
}
