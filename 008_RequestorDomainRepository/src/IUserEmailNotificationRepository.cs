/*
 * Combines the generic repository over UserEmailNotification with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserEmailNotificationRepository : IGenericRepository<UserEmailNotification>, IRepositoryBase
    {
    }
}
