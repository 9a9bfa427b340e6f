/*
 * Serves UserSignature entities through IUserSignatureRepository, with all behaviour inherited
 * from the generic repository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class UserSignatureRepository : GenericRepository<UserSignature>, IUserSignatureRepository
	{
		public UserSignatureRepository() { }
	}
}
