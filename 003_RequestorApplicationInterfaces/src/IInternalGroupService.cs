/*
 * Declares internal groups and their users: create, update, delete and lookup, and listing with
 * user counts. Membership changes range from replacing a group's users, as entities or as keys, to
 * adding, moving and removing a single user.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IInternalGroupService
    {
        List<InternalGroup> GetAll();
        List<InternalGroupAndUsersCount> GetAllWithUsersCount();
        void Insert(InternalGroup internalGroup);
        void Update(InternalGroup internalGroup);
        InternalGroup Get(int id);
        void Delete(int id);
        List<string> GetAllUsers(int internalGroupId);
        IQueryable<InternalGroupUser> GetAllUsersAsQueryable(int internalGroupId);
        void SetUsers(InternalGroup internalGroup, List<InternalGroupUser> users);
        void SetUsers(InternalGroup internalGroup, List<string> userProviderKeys);
        /// <summary>
        /// Both optional flags default to false, so a plain call sets neither removeFromOthers nor
        /// preventSaveChanges.
        /// </summary>
        void SetUserToInternalGroup(string userProviderKey, int internalGroupId, bool removeFromOthers = false, bool preventSaveChanges = false);
        void SetUserToInternalGroups(string userProviderKey, List<int> internalGroupIds);
        void RemoveUserFromAllInternalGroups(string userProviderKey);
        void RemoveUserFromInternalGroup(string userProviderKey, int id);
        List<InternalGroup> GetInternalGroupsForUser(string userProviderKey);
        string[] GetInternalGroupsNamesForUser(string userProviderKey);
        IQueryable<InternalGroup> GetAllAsQueryable();
        /// <summary>
        /// canAccessOthersTicket defaults to false, so a user added without it gets the flag off.
        /// ChangeUserCanAccessOthersTickets sets it afterwards.
        /// </summary>
        void AddUser(
            int id, 
            string userProviderKey, 
            bool canAccessOthersTicket = false);
        void DeleteUser(int id, string userProviderKey);

        void ChangeUserCanAccessOthersTickets(int id, string userProviderKey, bool canAccessOthersTickets);
    }
}
