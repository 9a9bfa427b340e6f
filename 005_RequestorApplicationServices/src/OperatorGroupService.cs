/*
 * Manages operator groups and which users belong to them, using one repository for the groups and
 * another for the group-to-user links keyed by a user provider key. Reads return ordered lists or
 * deferred queries. Writes that change memberships ask MembershipR to refresh each affected user
 * afterwards. Some methods commit through the unit of work themselves, while Insert, Update and
 * SetUsers leave the commit to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class OperatorGroupService : IOperatorGroupService
    {
        private IOperatorGroupRepository _operatorGroupRepository;
        private IOperatorGroupUserRepository _operatorGroupUserRepository;
        private IUnitOfWork _unitOfWork;

        public OperatorGroupService(IOperatorGroupRepository operatorGroupRepository,
            IOperatorGroupUserRepository operatorGroupUserRepository,
            IUnitOfWork unitOfWork)
        {
            _operatorGroupRepository = operatorGroupRepository;
            _operatorGroupUserRepository = operatorGroupUserRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Sorted by name and materialized, unlike GetAllAsQueryable, which returns the unsorted
        /// deferred query for callers to compose further.
        /// </summary>
        public List<OperatorGroup> GetAll()
        {
            return _operatorGroupRepository.Query().OrderBy(c => c.Name).ToList();
        }

        public IQueryable<OperatorGroup> GetAllAsQueryable()
        {
            return _operatorGroupRepository.Query();
        }

        /// <summary>
        /// Each row pairs a group with the size of its Users collection, computed inside the same
        /// projection, sorted by group name.
        /// </summary>
        public List<OperatorGroupAndUsersCount> GetAllWithUsersCount()
        {
            return _operatorGroupRepository.Query().OrderBy(og => og.Name).Select(og => new OperatorGroupAndUsersCount
            {
                OperatorGroup = og,
                UsersCount = og.Users.Count,
            }).ToList();
        }

        public void Insert(OperatorGroup operatorGroup)
        {
            _operatorGroupRepository.Insert(operatorGroup);
        }

        /// <summary>
        /// Does not save changes, but refreshes every user currently in the group's Users
        /// collection so their state reflects the edited group.
        /// </summary>
        public void Update(OperatorGroup operatorGroup)
        {
            _operatorGroupRepository.Update(operatorGroup);

            foreach (var userProviderKey in operatorGroup.Users.Select(x => x.UserProviderKey).ToList())
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
        }

        public OperatorGroup Get(int id)
        {
            return _operatorGroupRepository.Get(id);
        }

        /// <summary>
        /// The id must name an existing group, since group.Users is read without a check. The keys
        /// are copied before deletion because the group and its links are gone afterwards. Saving
        /// happens before the refresh so the refresh runs after the removal is committed.
        /// </summary>
        public void Delete(int id)
        {
            var group = _operatorGroupRepository.Get(id);
            var userProviderKeys = group.Users.Select(x => x.UserProviderKey).ToList();
            _operatorGroupRepository.Delete(id);
            _unitOfWork.SaveChanges();
            foreach (var userProviderKey in userProviderKeys)
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
        }

        public List<string> GetAllUsers(int operatorGroupId)
        {
            return _operatorGroupUserRepository.Query().Where(x => x.OperatorGroupId == operatorGroupId).Select(x => x.UserProviderKey).ToList();
        }

        /// <summary>
        /// Makes the group's members exactly the given keys, with null meaning no members. Example:
        /// current {a, b} and requested {b, c} delete a and add c, refreshing both. Nothing is
        /// saved here.
        /// </summary>
        public void SetUsers(OperatorGroup operatorGroup, List<string> userProviderKeys)
        {
            if (userProviderKeys == null)
                userProviderKeys = new List<string>();
            var relationsDeleting = _operatorGroupUserRepository.Query().Where(u => u.OperatorGroup.Id == operatorGroup.Id && !userProviderKeys.Contains(u.UserProviderKey));
            var relationsAdding = userProviderKeys.Where(o => !_operatorGroupUserRepository.Query().Where(u => u.OperatorGroup.Id == operatorGroup.Id).Select(u => u.UserProviderKey).Contains(o));
            // ToList materializes the deletions before any Delete call changes what the query
            // would return.
            foreach (var relation in relationsDeleting.ToList())
            {
                _operatorGroupUserRepository.Delete(relation);
                MembershipR.RefreshUserByUserProviderKey(relation.UserProviderKey);
            }
            // Evaluated only now, after the deletions; those links were never in the requested
            // list, so the set of additions is unaffected.
            foreach (var userProviderKey in relationsAdding.ToList())
            {
                _operatorGroupUserRepository.Insert(new OperatorGroupUser()
                {
                    OperatorGroup = operatorGroup,
                    UserProviderKey = userProviderKey
                });
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }

        /// <summary>
        /// Does nothing if the user is already in the group, so no save or refresh happens then.
        /// </summary>
        public void SetUserToOperatorGroup(string userProviderKey, int operatorGroupId, bool removeFromOthers = false, bool preventSaveChanges = false)
        {
            if (!_operatorGroupUserRepository.Query().Any(x => x.UserProviderKey == userProviderKey && x.OperatorGroupId == operatorGroupId))
            {
                if (removeFromOthers)
                {
                    // якщо стоїть прапорець "видаляти з інших груп", то прибираємо юзера з усіх груп, окрім прив'язих до AD
                    foreach (var og in _operatorGroupUserRepository.Query().Where(x => x.UserProviderKey == userProviderKey && x.OperatorGroup.AdUserGroup == null).ToList())
                        _operatorGroupUserRepository.Delete(og);
                }
                _operatorGroupUserRepository.Insert(new OperatorGroupUser { UserProviderKey = userProviderKey, OperatorGroupId = operatorGroupId });

                // Passing preventSaveChanges lets a caller batch several changes into one commit;
                // the refresh below still runs either way.
                if (!preventSaveChanges)
                    _unitOfWork.SaveChanges();

                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }

        /// <summary>
        /// Syncs the user's memberships to exactly the given ids. Example: current {1, 2} and
        /// requested {2, 3} delete the link to 1 and create one for 3.
        /// </summary>
        public void SetUserToOperatorGroups(string userProviderKey, List<int> operatorGroupIds)
        {
            var currentOperatorGroupUsers = _operatorGroupUserRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList();

            // Except also drops duplicate ids, so each group gets at most one new link.
            var operatorGroupIdsToCreate = operatorGroupIds.Except(currentOperatorGroupUsers.Select(x => x.OperatorGroupId));
            var operatorGroupUsersToDelete = currentOperatorGroupUsers.Where(x => !operatorGroupIds.Contains(x.OperatorGroupId));

            foreach (var operatorGroupUser in operatorGroupUsersToDelete)
                _operatorGroupUserRepository.Delete(operatorGroupUser);

            // Ids with no matching group are skipped, yet they still count as changes in the check
            // below.
            foreach (var operatorGroupId in operatorGroupIdsToCreate)
                if (_operatorGroupRepository.Query().Any(og => og.Id == operatorGroupId))
                    _operatorGroupUserRepository.Insert(new OperatorGroupUser { UserProviderKey = userProviderKey, OperatorGroupId = operatorGroupId });

            // Both sequences are deferred; they are re-evaluated here against the materialized
            // currentOperatorGroupUsers list, so the answer matches what was processed above.
            if (operatorGroupIdsToCreate.Any() || operatorGroupUsersToDelete.Any())
            {
                _unitOfWork.SaveChanges();
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }

        /// <summary>
        /// Saves and refreshes only if the user had at least one membership.
        /// </summary>
        public void RemoveUserFromAllOperatorGroups(string userProviderKey)
        {
            var userToOperatorGroupRelations = _operatorGroupUserRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList();
            if (userToOperatorGroupRelations.Any())
            {
                foreach (var userToOperatorGroupRelation in userToOperatorGroupRelations)
                    _operatorGroupUserRepository.Delete(userToOperatorGroupRelation);
                _unitOfWork.SaveChanges();
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }

        public IQueryable<OperatorGroup> GetOperatorGroupsForUser(string userProviderKey)
        {
            return _operatorGroupRepository.GetOperatorGroupsForUser(userProviderKey);
        }

        /// <summary>
        /// Projects just the names of the groups returned by GetOperatorGroupsForUser.
        /// </summary>
        public string[] GetOperatorGroupsNamesForUser(string userProviderKey)
        {
            return GetOperatorGroupsForUser(userProviderKey).Select(x => x.Name).ToArray();
        }

        /// <summary>
        /// Deletes every link matching both the user and group id, then commits and refreshes; if
        /// none match, nothing happens.
        /// </summary>
        public void RemoveUserFromOperatorGroup(string userProviderKey, int id)
        {
            var userToOperatorGroupRelations = _operatorGroupUserRepository.Query().Where(w => w.UserProviderKey == userProviderKey && w.OperatorGroupId == id).ToList();
            if (userToOperatorGroupRelations.Any())
            {
                foreach (var userToOperatorGroupRelation in userToOperatorGroupRelations)
                    _operatorGroupUserRepository.Delete(userToOperatorGroupRelation);
                _unitOfWork.SaveChanges();
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }
    }
}
