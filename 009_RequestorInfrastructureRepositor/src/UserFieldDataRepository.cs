/*
 * Serves UserFieldData entities through IUserFieldDataRepository, inheriting all its behaviour
 * from the generic repository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class UserFieldDataRepository : GenericRepository<UserFieldData>, IUserFieldDataRepository
	{
		public UserFieldDataRepository() { }
	}
}
