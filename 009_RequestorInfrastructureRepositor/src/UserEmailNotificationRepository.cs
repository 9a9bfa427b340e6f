/*
 * Exposes the generic repository over UserEmailNotification entities through
 * IUserEmailNotificationRepository, adding no members of its own.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class UserEmailNotificationRepository : GenericRepository<UserEmailNotification>, IUserEmailNotificationRepository
	{
		public UserEmailNotificationRepository() { }
	}
}
