/*
 * Typed repository for ChangePasswordEmailLink entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChangePasswordEmailLinkRepository : IGenericRepository<ChangePasswordEmailLink>, IRepositoryBase
    {
    }
}
