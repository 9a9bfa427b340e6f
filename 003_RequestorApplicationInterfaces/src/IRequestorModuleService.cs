/*
 * Declares per-module settings keyed by RequestorModuleEnum: SaveRequestorModule takes a module
 * with lists of operator groups, internal groups, customers and users, and availability can be
 * checked globally or for one user.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface IRequestorModuleService
    {
        RequestorModule GetRequestorModule(RequestorModuleEnum requestorModuleEnum);
        void SaveRequestorModule(RequestorModule module, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds, List<string> usersProviderKeys);
        bool IsModuleAvailable(RequestorModuleEnum module);
        bool IsModuleAvailable(RequestorModuleEnum module, string userProviderKey);
        List<RequestorModuleEnum> GetAvailableModules(string userProviderKey);
    }
}
