/*
 * Typed repository for ChatProfileAutomationAction entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileAutomationActionRepository : IGenericRepository<ChatProfileAutomationAction>, IRepositoryBase
    {
    }
}
