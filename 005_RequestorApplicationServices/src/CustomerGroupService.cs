/*
 * Creates, edits and deletes customer groups, and maintains which customers belong to them through
 * the navigation collections on both entities. Membership methods load the entities and change
 * Customers or CustomerGroups in memory. A single SaveChanges call on the unit of work then
 * persists the link changes.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class CustomerGroupService : ICustomerGroupService
    {
        private readonly ICustomerGroupRepository _customerGroupRepository;
        private readonly ICustomerRepository _customerRepository;

        private readonly IUnitOfWork _unitOfWork;

        public CustomerGroupService(ICustomerGroupRepository customerGroupRepository, ICustomerRepository customerRepository, IUnitOfWork unitOfWork)
        {
            _customerGroupRepository = customerGroupRepository;
            _customerRepository = customerRepository;
            _unitOfWork = unitOfWork;
        }

        public IQueryable<CustomerGroup> CustomerGroupsQueryable()
        {
            return _customerGroupRepository.Query();
        }

        public CustomerGroup Get(int id)
        {
            return _customerGroupRepository.Get(id);
        }
        
        public void Create(CustomerGroup group)
        {
            _customerGroupRepository.Insert(group);
            _unitOfWork.SaveChanges();
        }
/// <summary>
/// Copies only Color, Name and Description onto the stored group. An unknown id is ignored, and
/// membership is left untouched.
/// </summary>
public void Edit(CustomerGroup group)
        {
            var customerGroup = _customerGroupRepository.Get(group.Id);
            if (customerGroup != null)
            {
                customerGroup.Color = group.Color;
                customerGroup.Name = group.Name;
                customerGroup.Description = group.Description;
                _customerGroupRepository.Update(customerGroup);
                _unitOfWork.SaveChanges();
            }
        }

        public void Delete(int id)
        {
            _customerGroupRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Adds the listed customers to the group's existing members; ids with no matching customer
        /// are dropped by the query. A null or empty list, or an unknown group, does nothing. A
        /// null Customers collection is created first so that Add can run.
        /// </summary>
        public void AddCustomersToGroup(int groupId, List<int> customerIds)
        {
            var group = _customerGroupRepository.Get(groupId);
            if (group != null && customerIds != null && customerIds.Any())
            {
                if (group.Customers == null)
                {
                    group.Customers = new List<Customer>();
                }
                foreach (var customer in _customerRepository.Query().Where(wh => customerIds.Contains(wh.Id)).ToList())
                {
                    group.Customers.Add(customer);
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Removes one membership link only; both the customer and the group records remain.
        /// </summary>
        public void RemoveCustomerFromGroup(int groupId, int customerId)
        {
            var group = _customerGroupRepository.Get(groupId);
            if (group != null)
            {
                var customer = _customerRepository.Get(customerId);
                group.Customers.Remove(customer);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Overwrites membership. Each listed customer loses all current groups, then joins every
        /// existing group in groupIds. For example, a customer in groups {1, 2} given groupIds [2,
        /// 3] ends up in {2, 3}. The group query runs once for each customer.
        /// </summary>
        public void SetCustomersToGroups(List<int> groupIds, List<int> customerIds)
        {
            // A null list is treated as empty, which removes the listed customers from every group
            // rather than skipping them.
            if (groupIds == null) groupIds = new List<int>();
            foreach (var customer in _customerRepository.Query().Where(wh => customerIds.Contains(wh.Id)).ToList())
            {
                customer.CustomerGroups.Clear();
                if (groupIds.Any())
                {
                    foreach (var group in _customerGroupRepository.Query().Where(wh => groupIds.Contains(wh.Id)).ToList())
                    {
                        customer.CustomerGroups.Add(group);
                    }
                }
            }
            _unitOfWork.SaveChanges();
        }
    }
}
