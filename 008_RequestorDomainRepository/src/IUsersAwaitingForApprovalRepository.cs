/*
 * Combines the generic repository over UserAwaitingForApproval with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUsersAwaitingForApprovalRepository : IGenericRepository<UserAwaitingForApproval>, IRepositoryBase
    {
    }
}
