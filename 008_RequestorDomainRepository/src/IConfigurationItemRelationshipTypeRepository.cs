/*
 * Typed repository for ConfigurationItemRelationshipType entities; its body adds no members of its
 * own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemRelationshipTypeRepository : IGenericRepository<ConfigurationItemRelationshipType>, IRepositoryBase
    {
    }
}
