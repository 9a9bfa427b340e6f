/*
 * Typed repository for NoteUser entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface INoteUserRepository : IGenericRepository<NoteUser>, IRepositoryBase
    {
    }
}
