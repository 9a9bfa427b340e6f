/*
 * Typed repository for CustomFormServiceLayout entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormServiceLayoutRepository : IGenericRepository<CustomFormServiceLayout>, IRepositoryBase
    {
    }
}
