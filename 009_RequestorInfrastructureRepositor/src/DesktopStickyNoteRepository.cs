/*
 * Gives desktop sticky notes plain generic repository access, with no extra queries.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class DesktopStickyNoteRepository : GenericRepository<DesktopStickyNote>, IDesktopStickyNoteRepository
    {
    }
}
