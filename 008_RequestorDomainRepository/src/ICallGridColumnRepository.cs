/*
 * Typed repository for CallGridColumn entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallGridColumnRepository : IGenericRepository<CallGridColumn>, IRepositoryBase
    {
    }
}
