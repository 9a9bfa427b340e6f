/*
 * Typed repository for CallFieldItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallFieldItemRepository : IGenericRepository<CallFieldItem>, IRepositoryBase
    {
    }
}
