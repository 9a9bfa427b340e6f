/*
 * Typed repository for PasswordChangeLog entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPasswordChangeLogRepository : IGenericRepository<PasswordChangeLog>, IRepositoryBase
    {
    }
}
