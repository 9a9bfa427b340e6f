/*
 * Keeps directory (AD) user groups in step with the application's own operator groups and internal
 * groups, built on the AD group repository, a unit of work and the user, operator-group and
 * internal-group services. A group's type drives everything: an OperatorGroup type is mirrored by
 * one OperatorGroup entity, an InternalGroup type by one InternalGroup entity, and NotSpecified by
 * neither. These mirrors are found by matching their AdUserGroup.Id. Changing the type removes the
 * mirror of the other kind, creates or reuses the matching one, and fills it with the users whose
 * roles fit that type. Adding or removing a user passes the change on to that mirror. Users whose
 * roles do not fit the group type are counted as errors.
 */
using Requestor.Application.Core.Roles;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using LinqKit;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class AdUserGroupService : IAdUserGroupService
    {
        #region Private Properties

        private IAdUserGroupRepository _adUserGroupRepository;
        private IUserRepository _userRepository;
        /// <summary>
        /// Of the methods here, only SetAdUserGroupType (when the type changes) and
        /// SetAdUserGroupAutomaticRoleSettings call SaveChanges on this unit of work; the other
        /// changing methods only stage their changes in the repositories.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IUserService _userService;
        private IInternalGroupService _internalGroupService;
        private IOperatorGroupService _operatorGroupService;

        #endregion Private Properties

        public AdUserGroupService(IAdUserGroupRepository adUserGroupRepository, IUserRepository userRepository, IUnitOfWork unitOfWork, IUserService userService, IInternalGroupService internalGroupService, IOperatorGroupService operatorGroupService)
        {
            _adUserGroupRepository = adUserGroupRepository;
            _userRepository = userRepository;
            _unitOfWork = unitOfWork;
            _userService = userService;
            _internalGroupService = internalGroupService;
            _operatorGroupService = operatorGroupService;
        }

        /// <summary>
        /// Returns the repository query unfiltered and unexecuted, so callers can add their own
        /// filters before it runs.
        /// </summary>
        public IQueryable<AdUserGroup> GetAdUserGroups()
        {
            return _adUserGroupRepository.Query();
        }

        /// <summary>
        /// A null or empty id returns every group. Any other id returns only that group's direct
        /// children, and returns null (not an empty query) when no group has that id. Each row
        /// carries the group's user count and an error count: the users whose roles do not fit the
        /// group type. NotSpecified groups always get 0 errors.
        /// </summary>
        public IQueryable<AdUserGroupWithUsersCount> GetAdUserGroupsWithUsersCount(string id)
        {
            if (string.IsNullOrEmpty(id)) // Gets all as queryable if no Id is specified
            {
                // Error count example for an OperatorGroup with 4 users where 3 hold the Operator
                // role: ErrorsCount = 1. For an InternalGroup, a user counts as an error only when
                // they hold neither SuperOperator nor Administrator, so an Administrator with no
                // other role is not an error there.
                return _adUserGroupRepository.Query()
                    .Select(ag => new AdUserGroupWithUsersCount()
                    {
                        AdUserGroup = ag,
                        UsersCount = ag.Users.Count,
                        ErrorsCount = (ag.Type == AdUserGroupTypeEnum.NotSpecified ? 0 : (ag.Type == AdUserGroupTypeEnum.OperatorGroup
                            ? ag.Users.Where(dt => !dt.Roles.Any(r => r.Role.Name == RolesEnum.Operator.ToString())).Count()
                            : ag.Users.Where(dt => !dt.Roles.Any(r => r.Role.Name == RolesEnum.SuperOperator.ToString() || r.Role.Name == RolesEnum.Administrator.ToString())).Count()))
                    });
            }
            else // Gets the children of one Ad Group, with information on users and errors (Users whose roles are not allowed in the group type)
            {
                AdUserGroup adGroup = _adUserGroupRepository.Get(id);
                if (adGroup != null)
                {
                    // The child ids are loaded into a local list first, so the query below can
                    // filter with Contains against plain strings instead of the navigation
                    // collection.
                    var childrenGroupsIds = adGroup.ChildrenGroups.Select(chg => chg.Id).ToList();
                    return _adUserGroupRepository.Query()
                    .Where(ag => childrenGroupsIds.Contains(ag.Id))
                    .Select(ag => new AdUserGroupWithUsersCount()
                    {
                        AdUserGroup = ag,
                        UsersCount = ag.Users.Count,
                        ErrorsCount = (ag.Type == AdUserGroupTypeEnum.NotSpecified ? 0 : (ag.Type == AdUserGroupTypeEnum.OperatorGroup
                            ? ag.Users.Where(dt => !dt.Roles.Any(r => r.Role.Name == RolesEnum.Operator.ToString())).Count()
                            : ag.Users.Where(dt => !dt.Roles.Any(r => r.Role.Name == RolesEnum.SuperOperator.ToString() || r.Role.Name == RolesEnum.Administrator.ToString())).Count()))
                    });
                }
                else
                {
                    // Callers must check for null here, because an unknown id is not reported as
                    // an empty result.
                    return null;
                }
            }
        }

        /// <summary>
        /// Matches groups whose Users collection contains the given user id, so a user who is in no
        /// group gives an empty query.
        /// </summary>
        public IQueryable<AdUserGroup> GetAdUserGroupsForUser(string idUser)
        {
            return _adUserGroupRepository.Query()
                .Where(ag => ag.Users.Any(u => u.Id == idUser));
        }

        public void DeleteAdUserGroup(AdUserGroup adGroup)
        {
            // The Ad Group deleted can be different from the one passed as a parameter, because the Ad group comes from an Aplication Group Controller
            // and if it has the same name, it will have the same Id. We must delete the one retrieved by the Repository (It may be more up to date than
            // the Ad Group passed as a parameter)
            var group = (_adUserGroupRepository.Select(ug => ug.Id == adGroup.Id, null).FirstOrDefault());

            // An id that matches no group leaves the method with no effect and no error.
            if (group != null)
            {
                // Deletes the mirror entity of the group's current type first, through its own
                // service. A NotSpecified group has no mirror, so neither branch runs.
                if (group.Type == AdUserGroupTypeEnum.OperatorGroup)
                {
                    OperatorGroup operatorGroup = _operatorGroupService.GetAllAsQueryable().Where(og => og.AdUserGroup.Id == group.Id).FirstOrDefault();
                    if (operatorGroup != null)
                    {
                        _operatorGroupService.Delete(operatorGroup.Id);
                    }
                }
                else if (group.Type == AdUserGroupTypeEnum.InternalGroup)
                {
                    InternalGroup internalGroup = _internalGroupService.GetAllAsQueryable().Where(ig => ig.AdUserGroup.Id == group.Id).FirstOrDefault();
                    if (internalGroup != null)
                    {
                        _internalGroupService.Delete(internalGroup.Id);
                    }
                }

                // Clearing both sides of the parent/child relation drops the group's links to
                // other AD groups before the delete. The collections are checked for null, so
                // groups whose relations were never loaded are skipped.
                if (group.ChildrenGroups != null && group.ChildrenGroups.Any())
                {
                    group.ChildrenGroups.Clear();
                }
                if (group.ParentGroups != null && group.ParentGroups.Any())
                {
                    group.ParentGroups.Clear();
                }
                // SaveChanges is not called here, so the deletion is only staged in the
                // repository.
                _adUserGroupRepository.Delete(group);
            }
        }

        public AdUserGroup Get(string id)
        {
            return _adUserGroupRepository.Get(id);
        }

        /// <summary>
        /// Returns false only when no group has the id; errorsCount is then 0. In every other case
        /// it returns true, and errorsCount holds the number of users whose roles do not fit the
        /// requested type.
        /// </summary>
        public bool SetAdUserGroupType(string id, AdUserGroupTypeEnum type, out int errorsCount)
        {
            errorsCount = 0;
            bool ret = false;
            List<string> groupUsersRight = new List<string>();
            var group = (_adUserGroupRepository.Select(ug => ug.Id == id, null).FirstOrDefault());
            if (group != null)
            {
                if (type != group.Type) // Only if this is a different Ad Group Type
                {
                    group.Type = type;
                    // A type change resets the automatic role settings (default role, repair flag,
                    // default-role flag). They have to be set again through
                    // SetAdUserGroupAutomaticRoleSettings.
                    group.SetDefaultRoleForUsersWithoutRole = false;
                    group.RepairRoles = false;
                    group.DefaultRole = null;
                    _adUserGroupRepository.Update(group);

                    // Switching to OperatorGroup ends with exactly one mirror of the operator
                    // kind: any internal-group mirror is deleted, and an existing operator group
                    // is reused if there is one.
                    if (type == AdUserGroupTypeEnum.OperatorGroup)
                    {
                        // If any ohter AdUserGroup Type has inserted an InternalGroup in this group type, we must remove it
                        InternalGroup internalGroup = _internalGroupService.GetAllAsQueryable().Where(ig => ig.AdUserGroup.Id == group.Id).FirstOrDefault();
                        if (internalGroup != null)
                        {
                            _internalGroupService.Delete(internalGroup.Id);
                        }

                        OperatorGroup operatorGroup = _operatorGroupService.GetAllAsQueryable().Where(og => og.AdUserGroup.Id == group.Id).FirstOrDefault();
                        if (operatorGroup == null)
                        {
                            // A new operator group takes the AD group's name and a reference to
                            // the AD group. That reference is what every lookup by AdUserGroup.Id
                            // in this class depends on.
                            operatorGroup = new OperatorGroup()
                            {
                                Name = group.Name,
                                AdUserGroup = group,
                            };
                            _operatorGroupService.Insert(operatorGroup);
                        }

                        // Set right type of user for users in this Ad Group
                        groupUsersRight = group.Users
                            .Where(dt => dt.Roles.Any(r => r.Role.Name == RolesEnum.Operator.ToString()))
                            .Select(sl => sl.Id).ToList();
                        // Only users holding the Operator role are passed to SetUsers. Example: 5
                        // users, 3 Operators gives groupUsersRight = 3 ids, and later errorsCount
                        // = 5 - 3 = 2.
                        _operatorGroupService.SetUsers(operatorGroup, groupUsersRight);
                    }
                    else if (type == AdUserGroupTypeEnum.InternalGroup)
                    {
                        // If any ohter AdUserGroup Type has inserted an OperatorGroup in this group type, we must remove it
                        OperatorGroup operatorGroup = _operatorGroupService.GetAllAsQueryable().Where(og => og.AdUserGroup.Id == group.Id).FirstOrDefault();
                        if (operatorGroup != null)
                        {
                            _operatorGroupService.Delete(operatorGroup.Id);
                        }

                        InternalGroup internalGroup = _internalGroupService.GetAllAsQueryable().Where(ig => ig.AdUserGroup.Id == group.Id).FirstOrDefault();
                        if (internalGroup == null)
                        {
                            // A new internal group takes its time zone from the loaded
                            // configuration's DefaultTimeZone, because the AD group carries no
                            // time zone of its own.
                            internalGroup = new InternalGroup()
                            {
                                Name = group.Name,
                                AdUserGroup = group,
                                TimeZone = Core.Config.RequestorConfig.loadedConfig.DefaultTimeZone
                            };
                            _internalGroupService.Insert(internalGroup);
                        }

                        // Set right type of user for users in this Ad Group
                        groupUsersRight = group.Users
                            .Where(dt => dt.Roles.Any(r => r.Role.Name == RolesEnum.SuperOperator.ToString() || r.Role.Name == RolesEnum.Administrator.ToString()))
                            .Select(sl => sl.Id).ToList();
                        // Only users holding SuperOperator or Administrator are passed to
                        // SetUsers. A user holding only Operator is left out and is counted in
                        // errorsCount.
                        _internalGroupService.SetUsers(internalGroup, groupUsersRight);
                    }
                    else if (type == AdUserGroupTypeEnum.NotSpecified)
                    {
                        // If any ohter AdUserGroup Type has inserted an Internal or OperatorGroup in this group type, we must remove it
                        InternalGroup internalGroup = _internalGroupService.GetAllAsQueryable().Where(ig => ig.AdUserGroup.Id == group.Id).FirstOrDefault();
                        if (internalGroup != null)
                        {
                            _internalGroupService.Delete(internalGroup.Id);
                        }

                        // Switching to NotSpecified removes both mirror kinds and sets no users,
                        // so groupUsersRight stays empty before the error count.
                        OperatorGroup operatorGroup = _operatorGroupService.GetAllAsQueryable().Where(og => og.AdUserGroup.Id == group.Id).FirstOrDefault();
                        if (operatorGroup != null)
                        {
                            _operatorGroupService.Delete(operatorGroup.Id);
                        }
                    }

                    // Count the number of users with invalid roles right now, for user feedback
                    errorsCount = group.Users.Count() - groupUsersRight.Count();

                    // Gets effect o group change
                    _unitOfWork.SaveChanges();
                }
                else // The type is the same
                {
                    // When the type does not change, nothing is written and SaveChanges is not
                    // called. Only groupUsersRight is rebuilt, using the same role rules as the
                    // type-change branches, so errorsCount can be reported.
                    if (type == AdUserGroupTypeEnum.OperatorGroup)
                    {
                        groupUsersRight.AddRange(group.Users
                            .Where(dt => dt.Roles.Any(r => r.Role.Name == RolesEnum.Operator.ToString()))
                            .Select(sl => sl.Id));

                    }
                    else if (type == AdUserGroupTypeEnum.InternalGroup)
                    {
                        groupUsersRight.AddRange(group.Users
                            .Where(dt => dt.Roles.Any(r => r.Role.Name == RolesEnum.SuperOperator.ToString() || r.Role.Name == RolesEnum.Administrator.ToString()))
                            .Select(sl => sl.Id));
                    }

                    // Count the number of users with invalid roles right now, for user feedback
                    errorsCount = group.Users.Count() - groupUsersRight.Count();
                }
                // True means the group was found, whether or not its type changed.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// An unknown id does nothing and reports nothing. Otherwise all three settings are
        /// overwritten together and saved at once.
        /// </summary>
        public void SetAdUserGroupAutomaticRoleSettings(string id, RolesEnum defaultRole, bool setDefaultRoleForUsersWithoutRole, bool repairRoles)
        {
            var group = _adUserGroupRepository.Select(ug => ug.Id == id).FirstOrDefault();
            if (group != null)
            {
                group.SetDefaultRoleForUsersWithoutRole = setDefaultRoleForUsersWithoutRole;
                group.RepairRoles = repairRoles;
                group.DefaultRole = defaultRole;

                _adUserGroupRepository.Update(group);

                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// A group is matched by id and domain together. When nothing matches, a new group is
        /// created with type NotSpecified, so it has no mirror until SetAdUserGroupType is called.
        /// Neither path calls SaveChanges.
        /// </summary>
        public AdUserGroup UpsertAdUserGroup(string id, string name, string domain)
        {
            var adGroup = (_adUserGroupRepository.Select(ug => ug.Id == id && ug.Domain == domain, null).FirstOrDefault());
            if (adGroup != null)
            {
                // An existing group is updated only when its name differs; a matching name leaves
                // the repository untouched.
                if (adGroup.Name != name)
                {
                    adGroup.Name = name;
                    _adUserGroupRepository.Update(adGroup);
                }
            }
            else
            {
                adGroup = new AdUserGroup()
                {
                    Id = id,
                    Name = name,
                    Domain = domain,
                    Type = AdUserGroupTypeEnum.NotSpecified
                };
                _adUserGroupRepository.Insert(adGroup);
            }
            return adGroup;
        }

        /// <summary>
        /// Adds an existing user to an Ad User Group in the repository, depending on its role
        /// </summary>
        public bool InsertUserToAdGroup(string idUser, AdUserGroup adGroup)
        {
            bool ret = false;

            // Recupera el usuario a partir de su identificador
            var user = (from u in _userService.GetAllUsersAsQueryable()
                        where u.Id == idUser
                        select u).FirstOrDefault();
            // Si se encontró el usuario, prosigue
            if (user != null)
            {
                // Creates the Users collection when it has not been set, so the Add below has a
                // list to work on.
                if (adGroup.Users == null)
                {
                    adGroup.Users = new List<User>();
                }
                // The user is always added to the AD group. They are added to the mirror only when
                // their roles fit the group type. Example: an Administrator added to an
                // OperatorGroup AD group joins Users but no operator group, and becomes one of
                // that group's errors.
                adGroup.Users.Add(user);
                // If the user has any roles, check the AdUserGroup type
                if ((user.Roles.Any()) && (adGroup.Type != AdUserGroupTypeEnum.NotSpecified))
                {
                    // A user holding Operator is mirrored only into an OperatorGroup. The else-if
                    // means the internal-group check runs only when that first condition fails.
                    if (user.Roles.Any(r => r.Role.Name == RolesEnum.Operator.ToString()) && (adGroup.Type == AdUserGroupTypeEnum.OperatorGroup))
                    {
                        OperatorGroup operatorGroup = _operatorGroupService.GetAllAsQueryable().Where(og => og.AdUserGroup.Id == adGroup.Id).FirstOrDefault();
                        if (operatorGroup != null)
                        {
                            _operatorGroupService.SetUserToOperatorGroup(user.Id, operatorGroup.Id, false, true);
                        }

                    }
                    else if ((user.Roles.Any(r => r.Role.Name == RolesEnum.SuperOperator.ToString() || r.Role.Name == RolesEnum.Administrator.ToString()))
                        && (adGroup.Type == AdUserGroupTypeEnum.InternalGroup))
                    {
                        InternalGroup internalGroup = _internalGroupService.GetAllAsQueryable().Where(ig => ig.AdUserGroup.Id == adGroup.Id).FirstOrDefault();
                        if (internalGroup != null)
                        {
                            _internalGroupService.SetUserToInternalGroup(user.Id, internalGroup.Id, false, true);
                        }
                    }
                }
                // Returns true whenever the user exists, even when no mirror was updated because
                // of role or type. Nothing is saved here.
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Removes a user from an existing Ad Group, depending on its role
        /// </summary>
        public bool RemoveUserFromAdGroup(string idUser, AdUserGroup adGroup)
        {
            bool ret = false;

            // Recupera el usuario a partir de su identificador
            var user = (from u in _userService.GetAllUsersAsQueryable()
                        where u.Id == idUser
                        select u).FirstOrDefault();

            // If the user was found, continue
            if (user != null)
            {
                // The user is taken out of the AD group's Users before the mirror is updated. A
                // user who was not a member passes through this step unchanged.
                adGroup.Users.Remove(user);

                // If the AdUSerGroup is not external
                if (adGroup.Type != AdUserGroupTypeEnum.NotSpecified)
                {

                    // Unlike insertion, removal ignores the user's roles: the user is removed from
                    // the operator or internal mirror that matches the group type.
                    if (adGroup.Type == AdUserGroupTypeEnum.OperatorGroup)
                    {
                        OperatorGroup operatorGroup = _operatorGroupService.GetAllAsQueryable().Where(og => og.AdUserGroup.Id == adGroup.Id).FirstOrDefault();
                        if (operatorGroup != null)
                        {
                            _operatorGroupService.RemoveUserFromOperatorGroup(user.Id, operatorGroup.Id);
                        }
                    }
                    else if (adGroup.Type == AdUserGroupTypeEnum.InternalGroup)
                    {
                        InternalGroup internalGroup = _internalGroupService.GetAllAsQueryable().Where(ig => ig.AdUserGroup.Id == adGroup.Id).FirstOrDefault();
                        if (internalGroup != null)
                        {
                            _internalGroupService.RemoveUserFromInternalGroup(user.Id, internalGroup.Id);
                        }
                    }
                }
                // Returns true whenever the user exists, whether or not a mirror was found. Saving
                // is left to a later SaveChanges.
                ret = true;
            }

            return ret;
        }

    }
}
