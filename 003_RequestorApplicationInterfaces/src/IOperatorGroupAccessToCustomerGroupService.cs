/*
 * Declares links between operator groups and customer groups: Add takes two id lists, Delete takes
 * one pair of ids, and links are read as IQueryable.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IOperatorGroupAccessToCustomerGroupService
    {
        void Add(List<int> operatorGroups, List<int> customerGroups);
        IQueryable<OperatorGroupAccessToCustomerGroup> OperatorGroupAccessToCustomerGroupsQueryable();
        void Delete(int operatorGroupId, int customerGroupId);
    }
}
