/*
 * Typed repository for Folder entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IFolderRepository : IGenericRepository<Folder>, IRepositoryBase
    {
    }
}
