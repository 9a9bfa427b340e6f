/*
 * Serves UserField entities through IUserFieldRepository; all data access comes from the inherited
 * generic repository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class UserFieldRepository : GenericRepository<UserField>, IUserFieldRepository
	{
		public UserFieldRepository() { }
	}
}
