/*
 * Typed repository for CallFieldData entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallFieldDataRepository : IGenericRepository<CallFieldData>, IRepositoryBase
    {
    }
}
