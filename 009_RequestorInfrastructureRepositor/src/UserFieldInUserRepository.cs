/*
 * Serves UserFieldData entities, the same entity type as UserFieldDataRepository, through
 * IUserFieldInUserRepository, adding no members.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class UserFieldInUserRepository : GenericRepository<UserFieldData>, IUserFieldInUserRepository
	{
		public UserFieldInUserRepository() { }
	}
}
