/*
 * Typed repository for CustomFieldItem entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFieldItemRepository : IGenericRepository<CustomFieldItem>, IRepositoryBase
    {
    }
}
