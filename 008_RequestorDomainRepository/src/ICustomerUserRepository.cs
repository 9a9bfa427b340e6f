/*
 * Generic customer user CRUD plus a bool check between two user keys and an optional customer id.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerUserRepository : IGenericRepository<CustomerUser>, IRepositoryBase
    {
        bool CanManageOthersTickets(string whoUserProviderKey, string forWhomUserProviderKey, int? customerId);
    }
}
