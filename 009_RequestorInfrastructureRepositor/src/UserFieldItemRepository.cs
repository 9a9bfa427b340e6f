/*
 * Serves UserFieldItem entities through IUserFieldItemRepository, relying wholly on the inherited
 * generic repository behaviour.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class UserFieldItemRepository : GenericRepository<UserFieldItem>, IUserFieldItemRepository
	{
		public UserFieldItemRepository() { }
	}
}
