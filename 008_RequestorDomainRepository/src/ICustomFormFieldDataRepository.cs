/*
 * Typed repository for CustomFormFieldData entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormFieldDataRepository : IGenericRepository<CustomFormFieldData>, IRepositoryBase
    {
    }
}
