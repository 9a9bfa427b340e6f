/*
 * Exposes ConfigurationItemRelationship entities through the generic repository, adding no members
 * of its own, nothing more.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class ConfigurationItemRelationshipRepository : GenericRepository<ConfigurationItemRelationship>, IConfigurationItemRelationshipRepository
	{

	}
}
