/*
 * Stores and checks which requestor modules are switched on and who may use them.
 * SaveRequestorModule loads the stored module, copies the role flags from the incoming object,
 * replaces its operator group, internal group, customer and user lists, and then commits through
 * the unit of work. GetAvailableModulesQuery holds the access rule for one user, and
 * GetAvailableModules and the per-user IsModuleAvailable both run it.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Requestor.Application.Services
{
    public class RequestorModuleService : IRequestorModuleService
    {
        private IUnitOfWork _unitOfWork;
        private IRequestorModuleRepository _requestorModuleRepository;
        private ICustomerRepository _customerRepository;
        private IInternalGroupRepository _internalGroupRepository;
        private IOperatorGroupRepository _operatorGroupRepository;

        public RequestorModuleService(IUnitOfWork unitOfWork, IRequestorModuleRepository requestorModuleRepository, ICustomerRepository customerRepository,
                                 IInternalGroupRepository internalGroupRepository, IOperatorGroupRepository operatorGroupRepository)
        {
            _unitOfWork = unitOfWork;
            _requestorModuleRepository = requestorModuleRepository;
            _customerRepository = customerRepository;
            _internalGroupRepository = internalGroupRepository;
            _operatorGroupRepository = operatorGroupRepository;
        }

        public RequestorModule GetRequestorModule(RequestorModuleEnum requestorModuleEnum)
        {
            return _requestorModuleRepository.Get(requestorModuleEnum);
        }

        public void SaveRequestorModule(RequestorModule module, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds, List<string> usersProviderKeys)
        {
            // The incoming module only supplies values and its Module key; the entity loaded here
            // is the one that gets changed and saved.
            RequestorModule module2 = _requestorModuleRepository.Get(module.Module);

            module2.Available = module.Available;
            module2.Operators = module.Operators;
            module2.SmartUsers = module.SmartUsers;
            module2.EndUsers = module.EndUsers;
            module2.IndividualAccess = module.IndividualAccess;
            // All four lists are emptied first, so passing null for a list leaves it empty rather
            // than keeping its old entries. For example, customersIds = null saves the module with
            // no customers.
            module2.OperatorGroups.Clear();
            module2.InternalGroups.Clear();
            module2.Customers.Clear();
            module2.Users.Clear();

            if (operatorGroupsIds != null)
            {
                // This keeps only groups whose Id is in the list. Ids with no matching group are
                // dropped, and a repeated id still yields one group.
                module2.OperatorGroups = _operatorGroupRepository.Query().Where(x => operatorGroupsIds.Contains(x.Id)).ToList();
            }

            if (internalGroupsIds != null)
            {
                module2.InternalGroups = _internalGroupRepository.Query().Where(x => internalGroupsIds.Contains(x.Id)).ToList();
            }

            if (customersIds != null)
            {
                module2.Customers = _customerRepository.Query().Where(x => customersIds.Contains(x.Id)).ToList();
            }

            if (usersProviderKeys != null)
            {
                // New user entries are built straight from the keys, with no lookup, so a repeated
                // key gives repeated entries.
                module2.Users = usersProviderKeys.Select(x => new RequestorModuleUser() { UserProviderKey = x }).ToList();
            }

            _requestorModuleRepository.Update(module2);
            // Update and SaveChanges run only after every list has been rebuilt, so all the
            // changes are committed together.
            _unitOfWork.SaveChanges();
        }

        public bool IsModuleAvailable(RequestorModuleEnum module)
        {
            RequestorModule requestorModule = GetRequestorModule(module);

            // Returns false when no module is found or when it is switched off. User roles are not
            // checked here.
            return requestorModule?.Available ?? false;
        }

        public bool IsModuleAvailable(RequestorModuleEnum module, string userProviderKey)
        {
            // Runs the full per-user query and then tests membership in the resulting list.
            List<RequestorModuleEnum> enabledModules = GetAvailableModules(userProviderKey);

            return enabledModules.Contains(module);
        }

        public IQueryable<RequestorModuleEnum> GetAvailableModulesQuery(string userProviderKey)
        {
            // The user's role flags and key are read once here and used inside the query
            // predicate.
            var user = Application.Core.Users.MembershipR.GetUserByUserProviderKey(userProviderKey);

            // A module must be Available. Administrators then get every available module. Other
            // users get it through a role flag that matches one of their roles, or, when
            // IndividualAccess is set, by being listed directly or being in a linked operator
            // group, internal group or customer. Example: with Operators false and
            // IndividualAccess true, an operator belonging to a linked operator group still gets
            // the module.
            return _requestorModuleRepository.Query()
                                             .Where(rm => rm.Available && (user.IsAdministrator ||
                                                                           (rm.Operators && user.IsOperator) ||
                                                                           (rm.SmartUsers && user.IsSmartUser) ||
                                                                           (rm.EndUsers && user.IsEndUser) ||
                                                                           (rm.IndividualAccess && (rm.Users.Select(x => x.UserProviderKey).Contains(user.UserProviderKey) ||
                                                                                                    rm.OperatorGroups.Any(x => x.Users.Select(y => y.UserProviderKey).Contains(user.UserProviderKey)) ||
                                                                                                    rm.InternalGroups.Any(x => x.Users.Select(y => y.UserProviderKey).Contains(user.UserProviderKey)) ||
                                                                                                    rm.Customers.Any(x => x.Users.Select(y => y.UserProviderKey).Contains(user.UserProviderKey))))))
                                             .Select(rm => rm.Module);
        }

        /// <summary>
        /// Turns the deferred query into a list, so the query runs at this point.
        /// </summary>
        public List<RequestorModuleEnum> GetAvailableModules(string userProviderKey)
        {
            IQueryable<RequestorModuleEnum> requestorModuleEnums = this.GetAvailableModulesQuery(userProviderKey);

            return requestorModuleEnums.ToList();
        }
    }
}
