/*
 * Adds no queries of its own to the generic repository for internal notifications.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class InternalNotificationRepository : GenericRepository<InternalNotification>, IInternalNotificationRepository
    {
    }
}
