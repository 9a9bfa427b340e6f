/*
 * Typed repository for CustomFormFieldItemData entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormFieldItemDataRepository : IGenericRepository<CustomFormFieldItemData>, IRepositoryBase
    {
    }
}
