/*
 * Typed repository for ConfigurationItemRelationship entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemRelationshipRepository : IGenericRepository<ConfigurationItemRelationship>, IRepositoryBase
    {
    }
}
