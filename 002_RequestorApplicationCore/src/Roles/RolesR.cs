/*
 * Manages a user's application roles through the ASP.NET role provider. Users are identified by
 * their domain-qualified name, which MembershipR looks up from a provider key. Adding or removing
 * a role also adjusts the user's operator groups, internal groups and customer links through
 * services resolved from IoCWorker, and usually refreshes the cached user. SetUserRoles is the
 * central path: SetUserRole and SetHighestUserRole pass it a target set, and it adds every role in
 * the set and removes every other RolesEnum role. Stored role names are RolesEnum member names;
 * CheckRolesExist creates missing ones and GetRolesNamesForUser parses them back.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.Security;

namespace Requestor.Application.Core.Roles
{
    public static class RolesR
    {
        /// <summary>
        /// Creates each RolesEnum name the provider does not yet know, so repeated calls add
        /// nothing new.
        /// </summary>
        public static void CheckRolesExist()
        {
            foreach (var roleName in Enum.GetNames(typeof(RolesEnum)))
            {
                if (!System.Web.Security.Roles.RoleExists(roleName))
                {
                    System.Web.Security.Roles.CreateRole(roleName);
                }
            }
        }

        public static int GetUsersCountInRole(RolesEnum role)
        {
            // Counts the user names the provider returns for the role's enum name.
            return System.Web.Security.Roles.GetUsersInRole(role.ToString()).Length;
        }

        public static List<MembershipUserR> GetUsersInRole(RolesEnum role)
        {
            return MembershipR.GetUsersInRole(role);
        }

        public static List<MembershipUserR> GetUsersInRoles(RolesEnum[] roles)
        {
            return MembershipR.GetUsersInRoles(roles);
        }

        /// <summary>
        /// Add user to a role (add only to application storage, not the external AD)
        /// This method will also copy user into any operator- or internal-group that is connected to the user AD group this user is in
        /// </summary>
        public static void AddUserToRole(string userProviderKey, RolesEnum role, bool refreshCache = true)
        {
            var requestorMembershipUser = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // Nothing happens, not even a cache refresh, when the user already has the role.
            if (!IsUserInRole(userProviderKey, role)) {
                System.Web.Security.Roles.AddUserToRole(requestorMembershipUser.UserNameWithDomain, role.ToString()); //Raise exception if the user is ALREADY in the role

                // Group copying applies only to users with a domain; their AD group memberships
                // are read from the User entity.
                if (requestorMembershipUser.Domain != null) {
                    // copy user into any operator- or internal-group that is connected to the user AD group this user is in
                    if (role == RolesEnum.Operator)
                    {
                        // For each of the user's AD groups of type OperatorGroup, the first
                        // operator group linked to that AD group receives the user. AD groups with
                        // no linked operator group are skipped.
                        foreach (var group in requestorMembershipUser.User.AdUserGroups.Where(aug => aug.Type == AdUserGroupTypeEnum.OperatorGroup)) {
                            var operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();
                            var defaultInternalGroup = operatorGroupService.GetAllAsQueryable().Where(og => og.AdUserGroup.Id == group.Id).FirstOrDefault();
                            if (defaultInternalGroup != null) {
                                operatorGroupService.SetUserToOperatorGroup(requestorMembershipUser.UserProviderKey, defaultInternalGroup.Id);
                            }
                        }
                    }
                    else if (role == RolesEnum.EndUser || role == RolesEnum.SmartUser) {
                        // EndUser and SmartUser use the same lookup against internal groups linked
                        // to InternalGroup-type AD groups; SuperOperator and Administrator copy no
                        // memberships.
                        foreach (var group in requestorMembershipUser.User.AdUserGroups.Where(aug => aug.Type == AdUserGroupTypeEnum.InternalGroup)) {
                            var internalGroupService = IoCWorker.Resolve<IInternalGroupService>();
                            var defaultInternalGroup = internalGroupService.GetAllAsQueryable().Where(ig => ig.AdUserGroup.Id == group.Id).FirstOrDefault();
                            if (defaultInternalGroup != null) {
                                internalGroupService.SetUserToInternalGroup(requestorMembershipUser.UserProviderKey, defaultInternalGroup.Id);
                            }
                        }
                    }
                }

                // SetUserRoles leaves refreshCache at its default, so every add made through it
                // refreshes the cached user.
                if (refreshCache) {
                  MembershipR.RefreshUser(new DomainUserName(requestorMembershipUser.UserNameWithDomain));
                }
            }
        }

        /// <summary>
        /// Remove user from a role (remove only from application storage, not the external AD)
        /// </summary>
        /// <param name="userProviderKey"></param>
        /// <param name="role"></param>
        public static void RemoveUserFromRole(string userProviderKey, RolesEnum role, ActionInterfaceSourceEnum actionInterfaceSource, bool deleteFromGroups = true)
        {
            var currentUser = MembershipR.GetUser();
            // Removing a role the user lacks does nothing, which lets SetUserRoles call this for
            // every role outside the target set.
            if (IsUserInRole(userProviderKey, role)) {
                var requestorMembershipUser = MembershipR.GetUserByUserProviderKey(userProviderKey);
                System.Web.Security.Roles.RemoveUserFromRole(requestorMembershipUser.UserNameWithDomain, role.ToString());

                // With deleteFromGroups, removing Operator clears all operator groups, and
                // removing EndUser or SmartUser clears internal groups and customer links.
                // Removing any other role leaves memberships unchanged.
                if (deleteFromGroups) {
                    switch (role) {
                        case RolesEnum.Operator:
                            IoCWorker.Resolve<IOperatorGroupService>().RemoveUserFromAllOperatorGroups(userProviderKey);
                            break;

                        case RolesEnum.EndUser:
                        case RolesEnum.SmartUser:
                            IoCWorker.Resolve<IInternalGroupService>().RemoveUserFromAllInternalGroups(userProviderKey);
                            IoCWorker.Resolve<ICustomerService>().RemoveUserFromAnyCustomer(userProviderKey, null, actionInterfaceSource);
                            break;
                    }
                }

                // Unlike adding, removal always refreshes the cached user.
                MembershipR.RefreshUser(new DomainUserName(requestorMembershipUser.UserNameWithDomain));
            }
        }

        public static string[] GetRolesNamesForUser(string userProviderKey)
        {
            var roles = System.Web.Security.Roles.GetRolesForUser(MembershipR.GetUserByUserProviderKey(userProviderKey).UserNameWithDomain).ToList();
            var localizedRoleNames = new List<string>();
            // Each stored role name is parsed back into RolesEnum and localized; a name that is
            // not an enum member makes Enum.Parse throw.
            roles.ToList().ForEach(x => localizedRoleNames.Add(Languages.GetText((RolesEnum)Enum.Parse(typeof(RolesEnum), x))));
            return localizedRoleNames.ToArray();
        }

        public static bool IsUserInRole(string userProviderKey, RolesEnum role)
        {
            // Uses the domain-qualified user name and the enum member's name, the same keys used
            // when adding and removing.
            return System.Web.Security.Roles.IsUserInRole(MembershipR.GetUserByUserProviderKey(userProviderKey).UserNameWithDomain, role.ToString());
        }

        public static void SetUserRole(string userProviderKey, RolesEnum role, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // The single role becomes the user's only role, and every other role is removed.
            SetUserRoles(userProviderKey, new RolesEnum[] { role }, actionInterfaceSource);
        }

        /// <summary>
        /// SetHighestUserRole can not accept all combinations, it sets the roles in the folloving hirarchy:
        ///
        /// SU, EU, OP, SO (also OP), AD (also OP and SO)
        /// 
        /// </summary>
        /// <param name="userProviderKey"></param>
        /// <param name="highestRole">Example: If AD, then also set OP and SO</param>
        public static void SetHighestUserRole(string userProviderKey, RolesEnum? highestRole, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // A null or unlisted role leaves the list empty, so SetUserRoles removes every role.
            // Administrator, for example, yields Operator, SuperOperator and Administrator.
            var roles = new List<RolesEnum>();
            if (highestRole != null) {
                switch (highestRole) {
                    case RolesEnum.SmartUser:
                        roles.Add(RolesEnum.SmartUser);
                        break;
                    case RolesEnum.EndUser:
                        roles.Add(RolesEnum.EndUser);
                        break;
                    case RolesEnum.Operator:
                        roles.Add(RolesEnum.Operator);
                        break;
                    case RolesEnum.SuperOperator:
                        roles.AddRange(new RolesEnum[] { RolesEnum.Operator, RolesEnum.SuperOperator});
                        break;
                    case RolesEnum.Administrator:
                        roles.AddRange(new RolesEnum[] { RolesEnum.Operator, RolesEnum.SuperOperator, RolesEnum.Administrator });
                        break;
                }
            }
            SetUserRoles(userProviderKey, roles.ToArray(), actionInterfaceSource);
        }

        public static void SetUserRoles(string userProviderKey, RolesEnum[] roles, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            var targetUser = MembershipR.GetUserByUserProviderKey(userProviderKey);

            var rolesList = new List<RolesEnum>(roles);
            //If user is added to SO or AD role, then that user must also added to the OP role.
            if (rolesList.Contains(RolesEnum.SuperOperator) || rolesList.Contains(RolesEnum.Administrator))
            {
                if (!rolesList.Contains(RolesEnum.Operator))
                {
                    rolesList.Add(RolesEnum.Operator);
                }
            }

            // Walks every RolesEnum value so the user ends with exactly the target set. Adds and
            // removals act only on changes, because both methods check current membership first.
            foreach (RolesEnum role in Enum.GetValues(typeof(RolesEnum)))
            {
                if (rolesList.Contains(role))
                {
                    AddUserToRole(userProviderKey, role);
                }
                else
                {
                    // Switching between EndUser and SmartUser keeps internal group and customer
                    // links: with target [SmartUser], EndUser is removed with deleteFromGroups
                    // false.
                    bool deleteFromGroups = true;
                    if (role == RolesEnum.EndUser && rolesList.Contains(RolesEnum.SmartUser))
                    {
                        deleteFromGroups = false;
                    }
                    else if (role == RolesEnum.SmartUser && rolesList.Contains(RolesEnum.EndUser))
                    {
                        deleteFromGroups = false;
                    }
                    RemoveUserFromRole(userProviderKey, role, actionInterfaceSource, deleteFromGroups);
                }
            }
        }

        public static void ClearUserRoles(string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            // Removes each held role with full group and customer cleanup, refreshing the cached
            // user after each removal.
            foreach (RolesEnum role in Enum.GetValues(typeof(RolesEnum)))
            {
                if (IsUserInRole(userProviderKey, role))
                {
                    RemoveUserFromRole(userProviderKey, role, actionInterfaceSource);
                }
            }
        }

        /// <summary>
        /// Maps a role to its two-letter code, such as SuperOperator to "SO". Null gives "-", and a
        /// value outside the five cases throws.
        /// </summary>
        public static string RoleEnum2Abbrev(RolesEnum? roleEnum) {
            if (roleEnum != null) {
                switch (roleEnum) {
                    case RolesEnum.Administrator: return "AD";
                    case RolesEnum.Operator: return "OP";
                    case RolesEnum.SuperOperator: return "SO";
                    case RolesEnum.SmartUser: return "SU";
                    case RolesEnum.EndUser: return "EU";
                    default: throw new Exception("Roles2Letters missing Enum value");
                }   
            }
            return "-";
        }
    }
}
