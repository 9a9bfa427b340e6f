/*
 * Typed repository for ChatProfileAutomation entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileAutomationRepository : IGenericRepository<ChatProfileAutomation>, IRepositoryBase
    {
    }
}
