/*
 * Maintains internal groups and their memberships, which are InternalGroupUser rows linking a
 * group id to a user provider key, through two repositories and a shared unit of work. Read
 * methods return ordered lists or unexecuted queries that callers can compose further. Write
 * methods mostly compare the stored memberships with a requested set, then delete, insert or
 * update rows to match it. Many of them pass each affected key to
 * MembershipR.RefreshUserByUserProviderKey once the rows change. Insert, Update and both SetUsers
 * overloads never call SaveChanges themselves, while the single-user methods save their own
 * changes.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class InternalGroupService : IInternalGroupService
    {
        /// <summary>
        /// Group rows; also used to check that a group id exists before a membership is inserted.
        /// </summary>
        private IInternalGroupRepository _internalGroupRepository;
        /// <summary>
        /// Membership rows; every add, remove and flag change goes through this repository.
        /// </summary>
        private IInternalGroupUserRepository _internalGroupUserRepository;
        /// <summary>
        /// Commits the pending repository changes; it is called only by the methods that save for
        /// themselves.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        public InternalGroupService(IInternalGroupRepository internalGroupRepository, IInternalGroupUserRepository internalGroupUserRepository, IUnitOfWork unitOfWork)
        {
            this._internalGroupRepository = internalGroupRepository;
            this._internalGroupUserRepository = internalGroupUserRepository;
            this._unitOfWork = unitOfWork;
        }

        public List<InternalGroup> GetAll()
        {
            // Sorting happens in the query, so groups come back in name order.
            return _internalGroupRepository.Query().OrderBy(c => c.Name).ToList();

        }

        public List<InternalGroupAndUsersCount> GetAllWithUsersCount()
        {
            // The count is part of the projection, so each group's member count is read in the
            // same query rather than by loading the Users collection.
            return _internalGroupRepository.Query().OrderBy(c => c.Name).Select(ig => new InternalGroupAndUsersCount
            {
                InternalGroup = ig,
                UsersCount = ig.Users.Count
            }).ToList();

        }

        public void Insert(Domain.Model.Entities.InternalGroup internalGroup)
        {
            _internalGroupRepository.Insert(internalGroup);
        }

        public void Update(Domain.Model.Entities.InternalGroup internalGroup)
        {
            // Each member in the group's Users collection is refreshed after the update, but
            // nothing here saves the change.
            _internalGroupRepository.Update(internalGroup);

            foreach (var userProviderKey in internalGroup.Users.Select(x => x.UserProviderKey))
            {
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }

        }

        public InternalGroup Get(int id)
        {
            return _internalGroupRepository.Get(id);
        }

        public void Delete(int id)
        {

            var internalGroup = _internalGroupRepository.Get(id);
            // Member keys are collected before the group is deleted, while the Users navigation
            // can still be read. Each user is refreshed after the deletion is saved.
            var userProviderKeys = internalGroup.Users.Select(x => x.UserProviderKey).ToList();

            _internalGroupRepository.Delete(id);
            _unitOfWork.SaveChanges();

            foreach (var userProviderKey in userProviderKeys)
            {
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }

        public List<string> GetAllUsers(int internalGroupId)
        {
            // Returns only the keys, in no stated order.
            return _internalGroupUserRepository.Query().Where(x => x.InternalGroupId == internalGroupId).Select(x => x.UserProviderKey).ToList();
        }

        public void SetUsers(Domain.Model.Entities.InternalGroup internalGroup, List<InternalGroupUser> users)
        {
            // A null list counts as empty, so every stored member of the group is removed.
            if (users == null)
            {
                users = new List<InternalGroupUser>();
            }
            // Example: stored {a,b} and incoming {b,c}: a is removed, c is added and b has its
            // CanAccessOthersTickets copied from the incoming entry.
            var usersKeys = users.Select(x => x.UserProviderKey).ToList();
            var usersToRemove = _internalGroupUserRepository.Query().Where(u => u.InternalGroup.Id == internalGroup.Id && !usersKeys.Contains(u.UserProviderKey));
            // The inner query runs once for each incoming user while this sequence is being
            // enumerated.
            var usersToAdd = users.Where(o => !_internalGroupUserRepository.Query().Where(u => u.InternalGroup.Id == internalGroup.Id).Select(u => u.UserProviderKey).Contains(o.UserProviderKey));
            var existingUsers = _internalGroupUserRepository.Query().Where(u => u.InternalGroup.Id == internalGroup.Id && usersKeys.Contains(u.UserProviderKey));


            // ToList takes a snapshot before the loop changes the repository, so the deferred
            // query is not enumerated while rows are deleted.
            foreach (var internalGroupUser in usersToRemove.ToList())
            {
                _internalGroupUserRepository.Delete(internalGroupUser);
                MembershipR.RefreshUserByUserProviderKey(internalGroupUser.UserProviderKey);
            }
            foreach (var internalGroupUser in usersToAdd.ToList())
            {
                // A new row is built from the group and the incoming values rather than inserting
                // the caller's object.
                _internalGroupUserRepository.Insert(new InternalGroupUser { InternalGroup = internalGroup, UserProviderKey = internalGroupUser.UserProviderKey, CanAccessOthersTickets = internalGroupUser.CanAccessOthersTickets });
                MembershipR.RefreshUserByUserProviderKey(internalGroupUser.UserProviderKey);
            }

            foreach (var u in existingUsers.ToList())
            {
                // Keys in users must be unique, because Single throws when two incoming entries
                // share the key being matched.
                u.CanAccessOthersTickets = users.Single(x => x.UserProviderKey == u.UserProviderKey).CanAccessOthersTickets;
                // Only the flag changes; existing members are not refreshed through MembershipR.
                _internalGroupUserRepository.Update(u);
            }

        }

        /// <summary>
        /// Same difference logic as the overload above, keyed by strings only; rows added here
        /// leave CanAccessOthersTickets at its default.
        /// </summary>
        public void SetUsers(Domain.Model.Entities.InternalGroup internalGroup, List<string> userProviderKeys)
        {
            if (userProviderKeys == null)
            {
                userProviderKeys = new List<string>();
            }

            var usersToRemove = _internalGroupUserRepository.Query().Where(u => u.InternalGroup.Id == internalGroup.Id && !userProviderKeys.Contains(u.UserProviderKey));
            var usersToAdd = userProviderKeys.Where(o => !_internalGroupUserRepository.Query().Where(u => u.InternalGroup.Id == internalGroup.Id).Select(u => u.UserProviderKey).Contains(o));


            foreach (var internalGroupUser in usersToRemove.ToList())
            {
                _internalGroupUserRepository.Delete(internalGroupUser);
                MembershipR.RefreshUserByUserProviderKey(internalGroupUser.UserProviderKey);
            }
            foreach (var userProviderKey in usersToAdd.ToList())
            {
                _internalGroupUserRepository.Insert(new InternalGroupUser { InternalGroup = internalGroup, UserProviderKey = userProviderKey });
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }


        public void SetUserToInternalGroup(string userProviderKey, int internalGroupId, bool removeFromOthers = false, bool preventSaveChanges = false)
        {
            // A user who is already a member changes nothing: there is no removal, no save and no
            // refresh.
            var userAlreadyInTheGroup =
                _internalGroupUserRepository.Query()
                    .Any(x => x.UserProviderKey == userProviderKey && x.InternalGroupId == internalGroupId);
            if (!userAlreadyInTheGroup)
            {
                if (removeFromOthers)
                {
                    // Only memberships in groups whose AdUserGroup is null are removed. This runs
                    // before the insert, so the target group is never among them.
                    foreach (var fr in _internalGroupUserRepository.Query()
                        .Where(x => x.UserProviderKey == userProviderKey && x.InternalGroup.AdUserGroup == null)
                        .ToList())
                    {
                        _internalGroupUserRepository.Delete(fr);
                    }
                }
                _internalGroupUserRepository.Insert(new InternalGroupUser { UserProviderKey = userProviderKey, InternalGroupId = internalGroupId });
                // With preventSaveChanges set, the insert and any deletions stay pending for the
                // caller to save, but the refresh below still runs.
                if (!preventSaveChanges)
                {
                    _unitOfWork.SaveChanges();
                }
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }

        }

        public void SetUserToInternalGroups(string userProviderKey, List<int> internalGroupIds)
        {
            // Materialized once, so both difference sets below are built from the same snapshot.
            var oldUserOnInternalGroups = _internalGroupUserRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList();
            // Except drops repeated ids and throws if internalGroupIds is null. Example: stored
            // {1,2} and requested {2,3} give add {3} and remove {1}.
            var internalGroupsToAdd = internalGroupIds.Except(oldUserOnInternalGroups.Select(x => x.InternalGroupId));
            var internalGroupsToRemove = oldUserOnInternalGroups.Where(x => !internalGroupIds.Contains(x.InternalGroupId));

            foreach (var internalGroupUser in internalGroupsToRemove)
            {
                _internalGroupUserRepository.Delete(internalGroupUser); 
            }

            foreach (var internalGroupId in internalGroupsToAdd)
            {
                // Ids with no matching group are skipped without an error.
                if (_internalGroupRepository.Query().Any(ig => ig.Id == internalGroupId))
                {
                    _internalGroupUserRepository.Insert(new InternalGroupUser { UserProviderKey = userProviderKey, InternalGroupId = internalGroupId });
                }
            }

            // The check counts requested ids even when no group exists for them, so a save and
            // refresh can follow with no row inserted.
            if (internalGroupsToAdd.Any() || internalGroupsToRemove.Any())
            {
                _unitOfWork.SaveChanges();
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }


        }

        public void RemoveUserFromAllInternalGroups(string userProviderKey)
        {
            var oldUserOnInternalGroups =
                _internalGroupUserRepository.Query().Where(x => x.UserProviderKey == userProviderKey).ToList();
            // Saving and refreshing happen only when the user had at least one membership.
            if (oldUserOnInternalGroups.Any())
            {
                foreach (var external in oldUserOnInternalGroups)
                {
                    _internalGroupUserRepository.Delete(external);
                }
                _unitOfWork.SaveChanges();
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }


        public void RemoveUserFromInternalGroup(string userProviderKey, int id)
        {
            var internalGroupUsers = _internalGroupUserRepository.Query().Where(w => w.UserProviderKey == userProviderKey && w.InternalGroupId == id).ToList();
            if (internalGroupUsers.Any())
            {
                // Every row for the pair is deleted, so duplicate rows for the same user and group
                // are all cleared.
                foreach (var externalGroupUser in internalGroupUsers)
                {
                    _internalGroupUserRepository.Delete(externalGroupUser);
                }
                _unitOfWork.SaveChanges();
                MembershipR.RefreshUserByUserProviderKey(userProviderKey);
            }
        }

        public List<InternalGroup> GetInternalGroupsForUser(string userProviderKey)
        {
            // The matching itself is done by the repository's GetInternalGroupsForUser.
            return _internalGroupRepository.GetInternalGroupsForUser(userProviderKey).ToList();
        }


        public string[] GetInternalGroupsNamesForUser(string userProviderKey)
        {
            return _internalGroupRepository.GetInternalGroupsForUser(userProviderKey).Select(x => x.Name).ToArray();
        }




        /// <summary>
        /// Returns the query unexecuted; filtering, ordering and execution are left to the caller.
        /// </summary>
        public IQueryable<InternalGroup> GetAllAsQueryable()
        {
            return _internalGroupRepository.Query();
        }

        public IQueryable<InternalGroupUser> GetAllUsersAsQueryable(int internalGroupId)
        {
            return _internalGroupUserRepository.Query().Where(us => us.InternalGroupId == internalGroupId);
        }

        /// <summary>
        /// Inserts and saves only when the pair is not already stored, so calling it again is
        /// harmless. Unlike SetUserToInternalGroup, it does not refresh the user.
        /// </summary>
        public void AddUser(int id, string userProviderKey, bool canAccessOthersTicket = false)
        {
            var found =
                _internalGroupUserRepository.Query()
                    .FirstOrDefault(
                        fr => fr.InternalGroupId == id && fr.UserProviderKey == userProviderKey);
            if (found == null)
            {
                _internalGroupUserRepository.Insert(new InternalGroupUser
                {
                    InternalGroupId = id,
                    UserProviderKey = userProviderKey,
                    CanAccessOthersTickets = canAccessOthersTicket
                });
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Does nothing when the pair is missing, and does not call MembershipR after a deletion.
        /// </summary>
        public void DeleteUser(int id, string userProviderKey)
        {
            var found =
                _internalGroupUserRepository.Query()
                    .FirstOrDefault(
                        fr => fr.InternalGroupId == id && fr.UserProviderKey == userProviderKey);
            if (found != null)
            {
                _internalGroupUserRepository.Delete(found);
                _unitOfWork.SaveChanges();
            }
        }

        public void ChangeUserCanAccessOthersTickets(int id, string userProviderKey, bool canAccessOthersTickets)
        {
            var record =
                _internalGroupUserRepository.Query()
                    .FirstOrDefault(
                        fr => fr.InternalGroupId == id && fr.UserProviderKey == userProviderKey);

            // The membership must exist, because FirstOrDefault returns null for a missing pair
            // and this assignment then throws.
            record.CanAccessOthersTickets = canAccessOthersTickets;
            _internalGroupUserRepository.Update(record);
            _unitOfWork.SaveChanges();
        }
    }
}
