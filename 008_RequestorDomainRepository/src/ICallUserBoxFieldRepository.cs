/*
 * Typed repository for CallUserBoxField entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallUserBoxFieldRepository : IGenericRepository<CallUserBoxField>, IRepositoryBase
    {
    }
}
