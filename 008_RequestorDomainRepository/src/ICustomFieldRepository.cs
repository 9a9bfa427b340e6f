/*
 * Typed repository for CustomField entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFieldRepository : IGenericRepository<CustomField>, IRepositoryBase
    {
    }
}
