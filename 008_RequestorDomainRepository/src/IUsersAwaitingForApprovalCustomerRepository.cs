/*
 * Combines the generic repository over UserAwaitingForApprovalCustomer with IRepositoryBase,
 * adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUsersAwaitingForApprovalCustomerRepository : IGenericRepository<UserAwaitingForApprovalCustomer>, IRepositoryBase
    {
    }
}
