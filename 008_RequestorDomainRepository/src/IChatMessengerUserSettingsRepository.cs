/*
 * Typed repository for ChatMessengerUserSettings entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatMessengerUserSettingsRepository : IGenericRepository<ChatMessengerUserSettings>, IRepositoryBase
    {
    }
}
