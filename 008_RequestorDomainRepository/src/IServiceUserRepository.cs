/*
 * Typed repository for ServiceUser entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IServiceUserRepository : IGenericRepository<ServiceUser>, IRepositoryBase
    {
    }
}
