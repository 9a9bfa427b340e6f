/*
 * Typed repository for ChatFormCustomValue entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatFormCustomValueRepository : IGenericRepository<ChatFormCustomValue>, IRepositoryBase
    {
    }
}
