/*
 * Declares operator group CRUD and membership management, with users identified by string provider
 * keys and groups by int ids. Membership can be set per group through SetUsers with a key list, or
 * per user through the single-group and multi-group setters.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IOperatorGroupService
    {
        List<OperatorGroup> GetAll();
        IQueryable<OperatorGroup> GetAllAsQueryable();
        List<OperatorGroupAndUsersCount> GetAllWithUsersCount();
        void Insert(OperatorGroup operatorGroup);
        void Update(OperatorGroup operatorGroup);
        OperatorGroup Get(int id);
        void Delete(int id);
        List<string> GetAllUsers(int operatorGroupId);
        void SetUsers(OperatorGroup operatorGroup, List<string> userProviderKeys);
        /// <summary>
        /// Takes two optional bool flags, both false by default.
        /// </summary>
        void SetUserToOperatorGroup(string userProviderKey, int operatorGroupId, bool removeFromOthers = false, bool preventSaveChanges = false);
        void SetUserToOperatorGroups(string userProviderKey, List<int> operatorGroupIds);
        void RemoveUserFromAllOperatorGroups(string userProviderKey);

        IQueryable<OperatorGroup> GetOperatorGroupsForUser(string userProviderKey);

        string[] GetOperatorGroupsNamesForUser(string userProviderKey);

        void RemoveUserFromOperatorGroup(string userId, int id);
    }
}
