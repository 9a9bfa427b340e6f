/*
 * Typed repository for InternalNotification entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IInternalNotificationRepository : IGenericRepository<InternalNotification>, IRepositoryBase
    {
    }
}
