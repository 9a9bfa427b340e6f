/*
 * Combines the generic repository over UserWebNotification with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserWebNotificationRepository : IGenericRepository<UserWebNotification>, IRepositoryBase
    {
    }
}
