/*
 * Serves UserWebNotification entities through IUserWebNotificationRepository; the empty
 * constructor only runs the base class's parameterless constructor.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class UserWebNotificationRepository : GenericRepository<UserWebNotification>, IUserWebNotificationRepository
	{
		public UserWebNotificationRepository() { }
	}
}
