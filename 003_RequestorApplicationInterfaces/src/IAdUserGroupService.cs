/*
 * Contract for AdUserGroup entities and their members: lookup, upsert by id, name and domain,
 * adding and removing a user by id, and group type and automatic role settings.
 */
using Requestor.Application.Core.Roles;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IAdUserGroupService
    {
        IQueryable<AdUserGroup> GetAdUserGroups();

        IQueryable<AdUserGroupWithUsersCount> GetAdUserGroupsWithUsersCount(string id);

        IQueryable<AdUserGroup> GetAdUserGroupsForUser(string idUser);

        void DeleteAdUserGroup(AdUserGroup adGroup);

        /// <summary>
        /// Reports a bool result and an error count through errorsCount, which an implementation
        /// must assign before it returns.
        /// </summary>
        bool SetAdUserGroupType(string id, AdUserGroupTypeEnum type, out int errorsCount);

        void SetAdUserGroupAutomaticRoleSettings(string id, RolesEnum defaultRole, bool setDefaultRoleForUsersWithoutRole, bool repairRoles);

        AdUserGroup UpsertAdUserGroup(string id, string name, string domain);

        bool InsertUserToAdGroup(string idUser, AdUserGroup adGroup);

        bool RemoveUserFromAdGroup(string idUser, AdUserGroup adGroup);

        AdUserGroup Get(string id);
    }
}
