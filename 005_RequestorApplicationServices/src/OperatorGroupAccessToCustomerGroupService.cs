/*
 * Grants and revokes access between operator groups and customer groups, one row per pair. Add
 * inserts every missing pair from two id lists and saves once, Delete removes a single pair, and
 * the queryable lets callers compose their own reads.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class OperatorGroupAccessToCustomerGroupService : IOperatorGroupAccessToCustomerGroupService
    {
        private readonly IOperatorGroupAccessToCustomerGroupRepository _operatorAccessToCustomerGroupRepository;
        private readonly IUnitOfWork _unitOfWork;

        public OperatorGroupAccessToCustomerGroupService(
            IOperatorGroupAccessToCustomerGroupRepository operatorAccessToCustomerGroupRepository, IUnitOfWork unitOfWork)
        {
            _operatorAccessToCustomerGroupRepository = operatorAccessToCustomerGroupRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Takes the cross product of both lists, so 2 operator groups and 3 customer groups give
        /// up to 6 rows. Pairs already stored are skipped, and SaveChanges runs even when nothing
        /// was inserted.
        /// </summary>
        public void Add(List<int> operatorGroups, List<int> customerGroups)
        {
            foreach (var operatorGroup in operatorGroups)
            {
                foreach (var customerGroup in customerGroups)
                {
                    if (!_operatorAccessToCustomerGroupRepository.Query().Any(a =>
                            a.OperatorGroupId == operatorGroup && a.CustomerGroupId == customerGroup))
                    {
                        _operatorAccessToCustomerGroupRepository.Insert(new OperatorGroupAccessToCustomerGroup()
                        {
                            CustomerGroupId = customerGroup,
                            OperatorGroupId = operatorGroup
                        });
                    }
                }
            }


            _unitOfWork.SaveChanges();
        }
        

        /// <summary>
        /// A pair that is not stored is a no-op, and nothing is saved.
        /// </summary>
        public void Delete(int operatorGroupId, int customerGroupId)
        {
            var ent = _operatorAccessToCustomerGroupRepository.Query().FirstOrDefault(f =>
                f.OperatorGroupId == operatorGroupId && f.CustomerGroupId == customerGroupId);
            if (ent != null)
            {
                _operatorAccessToCustomerGroupRepository.Delete(ent);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the repository query unfiltered and unexecuted, so callers add their own
        /// conditions.
        /// </summary>
        public IQueryable<OperatorGroupAccessToCustomerGroup> OperatorGroupAccessToCustomerGroupsQueryable()
        {
            return _operatorAccessToCustomerGroupRepository.Query();
        }
    }
}
