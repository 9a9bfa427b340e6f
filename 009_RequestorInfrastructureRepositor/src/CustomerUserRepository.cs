/*
 * Decides from CustomerUser rows whether one user may manage another user's tickets within a given
 * customer.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CustomerUserRepository : GenericRepository<CustomerUser>, ICustomerUserRepository
    {
        public bool CanManageOthersTickets(string whoUserProviderKey, string forWhomUserProviderKey, int? customerId)
        {
            // A null customer means there is no shared customer to check, so permission is denied.
            if (customerId == null)
            {
                return false;
            }
            
            var whoUserCustomers = dbSet
                .Where(x => x.UserProviderKey == whoUserProviderKey
                          && x.CanManageOthersTickets
                          && x.CustomerId == customerId.Value)
                .Select(x => x.CustomerId);

            var forWhomUserCustomers = dbSet
                .Where(x => x.UserProviderKey == forWhomUserProviderKey
                            && x.CustomerId == customerId.Value)
                .Select(x => x.CustomerId);

            // Both queries are limited to the same customer. The result is true only when the
            // first user has that customer with CanManageOthersTickets set and the second user
            // also belongs to it.
            return whoUserCustomers.Intersect(forWhomUserCustomers).Any();
        }
    }
}
