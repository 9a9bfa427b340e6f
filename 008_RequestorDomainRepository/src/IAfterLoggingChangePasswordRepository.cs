/*
 * Repository contract for AfterLoggingChangePassword; inherits generic and base members, adds
 * none.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAfterLoggingChangePasswordRepository : IGenericRepository<AfterLoggingChangePassword>, IRepositoryBase
    {
    }
}
