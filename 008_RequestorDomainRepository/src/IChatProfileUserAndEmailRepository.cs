/*
 * Typed repository for ChatProfileUserAndEmail entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileUserAndEmailRepository : IGenericRepository<ChatProfileUserAndEmail>, IRepositoryBase
    {
    }
}
