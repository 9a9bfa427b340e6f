/*
 * Typed repository for DesktopStickyNote entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IDesktopStickyNoteRepository : IGenericRepository<DesktopStickyNote>, IRepositoryBase
    {
    }
}
