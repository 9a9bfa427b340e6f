/*
 * Gives folders plain generic repository access with no extra queries.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class FolderRepository : GenericRepository<Folder>, IFolderRepository
    {
    }
}
