/*
 * Typed repository for CustomColumn entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomColumnRepository : IGenericRepository<CustomColumn>, IRepositoryBase
    {
    }
}
