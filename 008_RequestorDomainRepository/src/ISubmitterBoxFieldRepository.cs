/*
 * Typed repository for SubmitterBoxField entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISubmitterBoxFieldRepository : IGenericRepository<SubmitterBoxField>, IRepositoryBase
    {
    }
}
