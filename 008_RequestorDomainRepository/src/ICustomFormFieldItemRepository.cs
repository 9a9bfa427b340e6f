/*
 * Typed repository for CustomFormFieldItem entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormFieldItemRepository : IGenericRepository<CustomFormFieldItem>, IRepositoryBase
    {
    }
}
