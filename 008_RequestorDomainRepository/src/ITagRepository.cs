/*
 * Typed repository for Tag entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ITagRepository : IGenericRepository<Tag>, IRepositoryBase
    {
    }
}
