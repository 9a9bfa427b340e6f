/*
 * Declares create, edit, delete and lookup for customer groups. Membership changes add several
 * customers to one group, remove one customer, or take a list of group ids together with a list of
 * customer ids.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ICustomerGroupService
    {
        IQueryable<CustomerGroup> CustomerGroupsQueryable();
        CustomerGroup Get(int id);
        void Create(CustomerGroup group);
        void Edit(CustomerGroup group);
        void Delete(int id);
        void AddCustomersToGroup(int groupId, List<int> customerIds);
        void RemoveCustomerFromGroup(int groupId, int customerId);
        void SetCustomersToGroups(List<int> groupIds, List<int> customerIds);
    }
}
