/*
 * Typed repository for MissedChatUserAndEmail entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IMissedChatUserAndEmailRepository : IGenericRepository<MissedChatUserAndEmail>, IRepositoryBase
    {
    }
}
