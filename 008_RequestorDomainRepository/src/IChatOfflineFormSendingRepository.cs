/*
 * Typed repository for ChatOfflineFormSending entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatOfflineFormSendingRepository : IGenericRepository<ChatOfflineFormSending>, IRepositoryBase
    {
    }
}
