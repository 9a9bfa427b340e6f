/*
 * Manages saved ticket views and view groups for each user, including per-user display state, rule
 * sets, cloning and cached ticket counts. Each user's view of the data is held in ViewUser and
 * ViewGroupUser rows, which carry the favorite flag, the sort Index, the Open flag and
 * RulesVisibility. Visibility is decided by one share-type predicate that is repeated in several
 * queries. Read paths first make sure the user's main group exists and create any missing per-user
 * rows: favorite ones for share matches and non-favorite ones for administrator-only reach. Only
 * then do they query. Writes are staged through the repositories and persisted by
 * IUnitOfWork.SaveChanges, which most public methods call themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using ViewGroupResult = Requestor.Application.Interfaces.ViewGroupResult;
using Requestor.Application.Core;

namespace Requestor.Application.Services
{


    /// <summary>
    /// Service behind IViewService; every instance gets its repositories and unit of work through
    /// the constructor and keeps no other per-request state.
    /// </summary>
    public class ViewService : IViewService
    {

        IUnitOfWork _unitOfWork;
        private IViewRepository _viewRepository;
        private IViewRuleRepository _viewRuleRepository;
        private IViewUserRepository _viewUserRepository;
        private IViewGroupUserRepository _viewGroupUserRepository;
        private ITicketRepository _ticketRepository;
        private IViewUserTicketsCountCacheRepository _viewUserTicketsCountCacheRepository;
        private IViewGroupRepository _viewGroupRepository;
        /// <summary>
        /// Static, so the lock is shared by every ViewService instance in the process and
        /// serializes the read-then-write cache update in SaveTicketsCountToCache.
        /// </summary>
        private static readonly Object _lockSaveTicketsCountToCache = new Object();

        public ViewService(IViewRepository viewRepository, IViewRuleRepository viewRuleRepository, IUnitOfWork unitOfWork, IViewUserRepository viewUserRepository, ITicketRepository ticketRepository, IViewUserTicketsCountCacheRepository viewUserTicketsCountCacheRepository, IViewGroupRepository viewGroupRepository, IViewGroupUserRepository viewGroupUserRepository)
        {
            _viewRepository = viewRepository;
            _viewRuleRepository = viewRuleRepository;
            _unitOfWork = unitOfWork;
            _viewUserRepository = viewUserRepository;
            _ticketRepository = ticketRepository;
            _viewUserTicketsCountCacheRepository = viewUserTicketsCountCacheRepository;
            _viewGroupRepository = viewGroupRepository;
            _viewGroupUserRepository = viewGroupUserRepository;
        }


        /// <summary>
        /// Adds a new view and makes it a favorite for the given user, placed after every view the
        /// user already has a row for.
        /// </summary>
        public void InsertItem(View view, string userProviderKey)
        {
            view.ModifiedDateUtc = DateTime.UtcNow;

            // Takes the highest Index among all of this user's ViewUser rows on non-AllTickets
            // views, drafts included; DefaultIfEmpty turns an empty set into 0. Example: existing
            // indexes 0, 2 and 3 give 3, so the view gets 4; with no rows it gets 1.
            var index = GetAllAsQueryable().SelectMany(sl => sl.ViewUsers).Where(us => us.UserProviderKey == userProviderKey).Select(sl => sl.Index).DefaultIfEmpty().Max();

            if (view.ViewUsers == null)
            {
                view.ViewUsers = new List<ViewUser>();
            }

            // If the caller already attached a row for this user, only its Index is moved to the
            // end, so no duplicate row is added for the same user and view.
            var fav = view.ViewUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey);
            if (fav == null)
            {
                view.ViewUsers.Add(new ViewUser() { UserProviderKey = userProviderKey, Favorite = true, Index = index + 1 });
            }
            else
            {
                fav.Index = index + 1;
            }

            // The view is saved before the repository's DeleteDrafts runs, so that call sees the
            // new view already persisted.
            _viewRepository.Insert(view);
            _unitOfWork.SaveChanges();

            this._viewRepository.DeleteDrafts();
        }

        /// <summary>
        /// Creates a group with the user as its only ViewGroupUser and returns the generated Id,
        /// which is available only after SaveChanges.
        /// </summary>
        public int InsertViewGroup(ViewGroup viewGroup, string userProviderKey)
        {
            // Shifts the user's other non-main groups to indexes 2 and up, which frees Index 1 for
            // the new group, just after the main group at 0.
            ReindexForNewViewGroup(userProviderKey);

            viewGroup.ViewGroupUsers = new List<ViewGroupUser>() { new ViewGroupUser() { Favorite = true, Index = 1, Open = true, UserProviderKey = userProviderKey } };
            _viewGroupRepository.Insert(viewGroup);
            _unitOfWork.SaveChanges();

            return viewGroup.Id;
        }

        public View GetView(int viewid)
        {
            return _viewRepository.Get(viewid);
        }

        /// <summary>
        /// Stamps ModifiedDateUtc in UTC on every update before saving; ChangeViewFavorite also
        /// saves through here.
        /// </summary>
        public void UpdateItem(View view)
        {
            view.ModifiedDateUtc = DateTime.UtcNow;

            _viewRepository.Update(view);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Replaces the whole rule set of a view. All old rules are deleted and the given rules are
        /// inserted, and both steps are persisted by one SaveChanges.
        /// </summary>
        public void UpdateRulesForItem(int viewId, List<ViewRule> rules)
        {

            // Matches by ViewId alone, so child rules are deleted as well, because SetViewRuleId
            // stamps the same ViewId on children.
            var allRules = _viewRuleRepository.Query().Where(x => x.ViewId == viewId);
            foreach (ViewRule rule in allRules)
            {
                _viewRuleRepository.Delete(rule);
            }

            // A null list only clears the view's rules.
            if (rules != null)
            {
                // Every rule tree is stamped with the view id before anything is inserted, nested
                // Children included.
                foreach (ViewRule rule in rules)
                {
                    SetViewRuleId(rule, viewId);
                }
                foreach (ViewRule rule in rules)
                {
                    _viewRuleRepository.Insert(rule);
                }
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Removes the view through the repository's DeleteQuiet and then commits.
        /// </summary>
        public void DeleteItem(int viewId)
        {
            _viewRepository.DeleteQuiet(viewId);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns every visible non-draft view. Views the user has no row for get default rows
        /// first.
        /// </summary>
        public List<View> GetAllForUser(string userProviderKey)
        {
            IQueryable<View> views = AllViewsForUserWithoutDraft(userProviderKey);

            // The filtered list passed in is a temporary copy, so the views that
            // CreateDefaultFavorite drops from it stay in the result. The final ToList runs the
            // query again.
            CreateDefaultFavorite(views.Where(a => !a.ViewUsers.Any(an => an.UserProviderKey == userProviderKey)).ToList(), userProviderKey);
            return views.ToList();
        }

        /// <summary>
        /// Returns the visible views the user has not marked as non-favorite, optionally limited to
        /// one group. Views new to the user get a favorite or non-favorite row on the way.
        /// </summary>
        public List<View> GetAllVisibleViewsForUserWithCheckFavorite(string userProviderKey, int? viewGroupId = null)
        {
            var views = AllViewsForUserWithoutDraft(userProviderKey);
            if (viewGroupId.HasValue)
            {
                views = views.Where(wh => wh.ViewGroupId == viewGroupId);
            }
            // A view is kept when it has no ViewUser rows at all, when this user's row is a
            // favorite, or when this user has no row yet. The last case is resolved just below.
            List<View> result = views.Where(a => (a.ViewUsers.Count == 0 || (a.ViewUsers.Any(an => an.UserProviderKey == userProviderKey && an.Favorite)) || !a.ViewUsers.Any(an => an.UserProviderKey == userProviderKey))).ToList();
            CreateDefaultFavorite(result, userProviderKey);
            return result;
        }


        /// <summary>
        /// Creates the user's missing ViewUser rows for the given in-memory views. Views that pass
        /// the share test become favorites. The rest get a non-favorite row and are removed from
        /// the caller's list.
        /// </summary>
        private void CreateDefaultFavorite(List<View> views, string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // The loop walks this separate list, which is what lets the loop body remove items
            // from views without breaking the enumeration.
            List<View> unassignedViews = views.Where(a => !a.ViewUsers.Any(an => an.UserProviderKey == userProviderKey) && !a.Draft).ToList();
            // New favorites are numbered upward from the user's next free favorite index. Example:
            // existing favorite indexes up to 5 give 6, 7, 8 and so on.
            int index = GetCountOnlyFavoriteView(userProviderKey);
            foreach (var view in unassignedViews)
            {
                // The share test: the user owns the group; or it is shared with everyone; or it is
                // unshared but the view is the user's own; or its role-based share matches the
                // user's flags; or, for ForOthers, the user is listed directly or through internal
                // groups, operator groups, customers or customer groups. Because && binds tighter
                // than ||, each share type pairs only with its own condition. Administrator-only
                // reach is not in this test.
                if (view.ViewGroup.UserProviderKey == userProviderKey || view.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEveryone || view.ViewGroup.ShareType == ViewGroupShareTypeEnum.Unshared && view.UserProviderKey == userProviderKey || view.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser) || view.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator || view.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                (view.ViewGroup.Users.Any(an => an.UserProviderKey == userProviderKey) ||
                view.ViewGroup.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey) ||
                view.ViewGroup.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey) ||
                view.ViewGroup.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey) ||
                view.ViewGroup.CustomerGroups.SelectMany(sl => sl.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey)))
                {
                    // RulesVisibility is set only when the user owns the view.
                    view.ViewUsers.Add(new ViewUser()
                    {
                        UserProviderKey = userProviderKey,
                        Favorite = true,
                        Index = index,

                        RulesVisibility = userProviderKey == view.UserProviderKey
                    });
                    index++;
                }
                else
                {
                    // The non-favorite row records that the user has seen the view, so later calls
                    // do not treat it as unassigned. It gets no Index.
                    view.ViewUsers.Add(new ViewUser()
                    {
                        UserProviderKey = userProviderKey,
                        Favorite = false,
                        RulesVisibility = userProviderKey == view.UserProviderKey
                    });
                    views.Remove(view);
                }
            }

            // Saves only when rows were added, so a call where every view already had a row costs
            // no write.
            if (unassignedViews.Any())
            {
                this._unitOfWork.SaveChanges();
            }
        }


        /// <summary>
        /// Same defaulting as the list overload, but done in two database queries over every
        /// visible view, with the rows inserted through the repository.
        /// </summary>
        private void CreateDefaultFavorite(string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            bool save = false;

            // First pass: visible non-draft views without a row for this user that pass the share
            // test. The projection keeps just the id and owner key needed to build the rows.
            var viewsNotAssignedYet = AllViewsForUserWithoutDraft(userProviderKey)
                                                                                .Where(a => !a.ViewUsers.Any(an => an.UserProviderKey == userProviderKey))
                                                                                .Where(a => a.ViewGroup.UserProviderKey == userProviderKey
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEveryone
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.Unshared && a.UserProviderKey == userProviderKey
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser)
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                                                                                (a.ViewGroup.Users.Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.CustomerGroups.SelectMany(s => s.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey)))
                                                                                .Where(a => !a.ViewUsers.Any(an => an.UserProviderKey == userProviderKey) && !a.Draft)
                                                                                .Select(sl => new { ViewId = sl.ViewId, UserProviderKey = sl.UserProviderKey })
                                                                                .ToList();

            // Read once before the loop; each inserted favorite then takes the next number,
            // because the new rows are not yet saved and would not show up in another count.
            int index = GetCountOnlyFavoriteView(userProviderKey);
            foreach (var a in viewsNotAssignedYet)
            {
                save = true;
                // RulesVisibility compares the key with the lowercased owner key. Example: key
                // "abc" and owner "ABC" give true.
                _viewUserRepository.Insert(new ViewUser()
                {
                    UserProviderKey = userProviderKey,
                    ViewId = a.ViewId,
                    Favorite = true,
                    Index = index,
                    RulesVisibility = userProviderKey == a.UserProviderKey?.ToLower()
                });
                index++;
            }


            // Second pass: unassigned views that fail the share test. AllViewsForUser admits such
            // views only through the administrator clause, so the two passes do not overlap and
            // together cover every unassigned visible view.
            var notFavorite = AllViewsForUserWithoutDraft(userProviderKey)
                                                                          .Where(a => !a.ViewUsers.Any(an => an.UserProviderKey == userProviderKey))
                                                                          .Where(a => !(a.ViewGroup.UserProviderKey == userProviderKey
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEveryone
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.Unshared && a.UserProviderKey == userProviderKey
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser)
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator
                            || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                                                                                (a.ViewGroup.Users.Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.CustomerGroups.SelectMany(s => s.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey))));
            // These views get a non-favorite row with no Index, so they are reachable for editing
            // without joining the user's favorite ordering.
            var notFav = notFavorite.Where(a => a.ViewGroup.AdministratorsCanEdit && user.IsAdministrator)
                                                                                        .Select(sl => new { ViewId = sl.ViewId, UserProviderKey = sl.UserProviderKey })
                                                                                        .ToList();
            foreach (var a in notFav)
            {
                save = true;
                _viewUserRepository.Insert(new ViewUser()
                {
                    UserProviderKey = userProviderKey,
                    ViewId = a.ViewId,
                    Favorite = false,
                    RulesVisibility = userProviderKey == a.UserProviderKey?.ToLower()
                });
            }

            // The save flag is set in both loops and covers all inserts with one SaveChanges.
            if (save)
            {
                this._unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Loads one rule by id and deletes it. Only that rule is passed to the repository.
        /// </summary>
        public void DeleteRule(int viewRuleId)
        {
            ViewRule viewRule = _viewRuleRepository.Get(viewRuleId);
            _viewRuleRepository.Delete(viewRule);

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns the next free Index for a favorite view of this user, counted over favorite
        /// non-draft views in all groups. With no such rows the Count branch yields 0. Otherwise
        /// the result is the highest Index plus 1. Example: indexes 0, 2 and 5 give 6.
        /// </summary>
        public int GetCountOnlyFavoriteView(string userProviderKey)
        {
            if (!_viewUserRepository.Query().Any(vu => vu.UserProviderKey == userProviderKey && vu.Favorite && !vu.View.Draft))
            {
                return _viewUserRepository.Query().Where(vu => vu.UserProviderKey == userProviderKey && vu.Favorite && !vu.View.Draft).Count();
            }
            else
            {
                return _viewUserRepository.Query().Where(vu => vu.UserProviderKey == userProviderKey && vu.Favorite && !vu.View.Draft).Max(mx => mx.Index) + 1;
            }
        }

        /// <summary>
        /// Moves a favorite view to position newPosition in the same group or in another group,
        /// then renumbers the affected groups 0..n-1 for this user. First throws when the user has
        /// no row for the view.
        /// </summary>
        public void ChangeOrder(int id, int newViewGroupId, int newPosition, string userProviderKey)
        {
            var view_user = _viewUserRepository.Query().First(fr => fr.UserProviderKey == userProviderKey && fr.ViewId == id);
            var newViewGroup = _viewGroupRepository.Get(newViewGroupId);
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            // A move to another group is ignored silently unless the user owns the view and, for
            // both the old and the new group, either owns the group or is an administrator on a
            // group with AdministratorsCanEdit. Reordering within the same group skips this check.
            if (newViewGroupId != view_user.View.ViewGroupId && (view_user.View.UserProviderKey != userProviderKey
                    || view_user.View.ViewGroup.UserProviderKey != userProviderKey && (!view_user.View.ViewGroup.AdministratorsCanEdit || !user.IsAdministrator)
                    || newViewGroup.UserProviderKey != userProviderKey && (!newViewGroup.AdministratorsCanEdit || !user.IsAdministrator)))
                return;
            // The old group id is captured before ViewGroupId is overwritten; the branch below
            // needs it to renumber the group being left.
            int oldViewGroupId = view_user.View.ViewGroupId;
            view_user.View.ViewGroupId = newViewGroupId;
            _viewRepository.Update(view_user.View);

            // Same-group move: one list is reordered.
            if (newViewGroupId == oldViewGroupId)
            {
                // Only this user's favorite non-draft rows in the group take part, sorted by their
                // current Index.
                List<ViewUser> newList = _viewUserRepository.Query().Where(vu => vu.UserProviderKey == userProviderKey && vu.Favorite && !vu.View.Draft && vu.View.ViewGroupId == view_user.View.ViewGroupId).OrderBy(or => or.Index).ToList();
                ViewUser moved = newList.FirstOrDefault(fr => fr.ViewId == id);

                newList.Remove(moved);
                // List.Insert takes positions 0 through Count after the removal, so any other
                // newPosition throws ArgumentOutOfRangeException. Example: [A,B,C] moving C to 0
                // gives [C,A,B], renumbered 0, 1, 2.
                newList.Insert(newPosition, moved);

                foreach (var vu in newList)
                {
                    vu.Index = newList.IndexOf(vu);
                    _viewUserRepository.Update(vu);
                }

                this._unitOfWork.SaveChanges();
            }
            else
            {
                // Cross-group move: both lists are loaded. The moved row is taken from the list
                // queried by the old group id.
                List<ViewUser> oldList = _viewUserRepository.Query().Where(vu => vu.UserProviderKey == userProviderKey && vu.Favorite && !vu.View.Draft && vu.View.ViewGroupId == oldViewGroupId).OrderBy(or => or.Index).ToList();
                List<ViewUser> newList = _viewUserRepository.Query().Where(vu => vu.UserProviderKey == userProviderKey && vu.Favorite && !vu.View.Draft && vu.View.ViewGroupId == newViewGroupId).OrderBy(or => or.Index).ToList();

                // Removing the row from the old list closes its gap. Inserting it into the new
                // list shifts the later rows there down one place.
                ViewUser moved = oldList.FirstOrDefault(fr => fr.ViewId == id);
                oldList.Remove(moved);
                newList.Insert(newPosition, moved);

                // Both groups are renumbered from 0 and committed by the single SaveChanges below.
                foreach (var vu in oldList)
                {
                    vu.Index = oldList.IndexOf(vu);
                    _viewUserRepository.Update(vu);
                }

                foreach (var vu in newList)
                {
                    vu.Index = newList.IndexOf(vu);
                    _viewUserRepository.Update(vu);
                }

                this._unitOfWork.SaveChanges();
            }

        }
        /// <summary>
        /// Closes the gap left when a view stops being a favorite. Every ViewUser row of this user
        /// with a higher Index, in any group, moves up by one. Example: indexes 0, 1, 2, 3 with the
        /// view at 1 become 0, 1, 2 for the three others. The row itself keeps its Index.
        /// </summary>
        public void RepeatOrderForUser(string userProviderKey, int id, bool callSaveChanges = true)
        {
            ViewUser viewUser = _viewUserRepository.Query().FirstOrDefault(vu => vu.ViewId == id && vu.UserProviderKey == userProviderKey);

            // Assumes the user has a row for the view, because viewUser.Index is read inside the
            // query.
            IQueryable<ViewUser> viewUsers = _viewUserRepository.Query().Where(vu => vu.Index > viewUser.Index && vu.UserProviderKey == userProviderKey);
            foreach (ViewUser vu in viewUsers)
            {
                vu.Index = vu.Index - 1;
            }

            // Callers that save afterwards pass false, so the shift and their own change are
            // committed together.
            if (callSaveChanges)
            {
                this._unitOfWork.SaveChanges();
            }

        }

        /// <summary>
        /// Renames, recolors and regroups a view if it exists and does nothing for an unknown id.
        /// No ownership check runs here, and unlike UpdateItem it leaves ModifiedDateUtc unchanged.
        /// </summary>
        public void SaveSettings(int id, string newName, string color, int groupId)
        {
            var view = this._viewRepository.Get(id);
            if (view != null)
            {
                view.Title = newName;
                view.Color = color;
                view.ViewGroupId = groupId;
                this._unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Recursively stamps the view id on a rule and all of its descendants. A null Children
        /// collection ends that branch.
        /// </summary>
        private void SetViewRuleId(ViewRule rule, int viewId)
        {
            rule.ViewId = viewId;
            if (rule.Children != null)
            {
                foreach (ViewRule vr in rule.Children)
                {
                    SetViewRuleId(vr, viewId);
                }
            }
        }

        /// <summary>
        /// AllViewsForUser without drafts; most read paths start from this.
        /// </summary>
        private IQueryable<View> AllViewsForUserWithoutDraft(string userProviderKey)
        {
            return AllViewsForUser(userProviderKey).Where(ar => !ar.Draft);
        }

        /// <summary>
        /// Returns the deferred query of enabled, non-AllTickets views the user may see. Each
        /// enumeration runs it again against the repository.
        /// </summary>
        public IQueryable<View> AllViewsForUser(string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // The user's role flags are read from the already loaded membership user and enter the
            // query as constant values. Apart from the share test also used in
            // CreateDefaultFavorite, an administrator sees every view in a group with
            // AdministratorsCanEdit.
            IQueryable<View> views = GetAllAsQueryable().Where(a => !a.Disabled && (a.ViewGroup.UserProviderKey == userProviderKey ||
                                                                                a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEveryone
                                                                                || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.Unshared && a.UserProviderKey == userProviderKey
                                                                                || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser)
                                                                                || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator
                                                                                || a.ViewGroup.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                                                                                (a.ViewGroup.Users.Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.ViewGroup.CustomerGroups.SelectMany(s => s.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey))
                                                                                || a.ViewGroup.AdministratorsCanEdit && user.IsAdministrator));
            return views;
        }

        /// <summary>
        /// Base query for all view listings. AllTickets views, the per-user system views created in
        /// GetTicketsCountFromCache, are always left out.
        /// </summary>
        public IQueryable<View> GetAllAsQueryable()
        {
            return this._viewRepository.Query().Where(x => !x.AllTickets);
        }


        /// <summary>
        /// True when the view is in the user's visible set; drafts and administrator-only views
        /// count as visible here.
        /// </summary>
        public bool CheckViewForUser(int viewId, string userProviderKey)
        {
            return AllViewsForUser(userProviderKey).Any(an => an.ViewId == viewId);
        }

        /// <summary>
        /// Looks for views whose owner key equals the literal "%ADMIN%" marker;
        /// GetAllUnassignedViews returns the same set as a list.
        /// </summary>
        public bool ExistUnassignedViews()
        {
            return this.GetAllAsQueryable().Where(vi => vi.UserProviderKey == "%ADMIN%").Count() > 0;
        }

        public List<View> GetAllUnassignedViews()
        {
            return this.GetAllAsQueryable().Where(vi => vi.UserProviderKey == "%ADMIN%").ToList();
        }

        /// <summary>
        /// Deletes every draft view, not only the caller's, apart from AllTickets views, with a
        /// single SaveChanges at the end.
        /// </summary>
        public void RemoveDraftView()
        {
            List<View> draftviews = this.GetAllAsQueryable().Where(vi => vi.Draft).ToList();
            foreach (View vi in draftviews)
            {
                _viewRepository.Delete(vi);
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// True when any rule of the view, child rules included since they share the ViewId, has no
        /// values yet.
        /// </summary>
        public bool ViewIsNotComplete(int viewId)
        {
            return _viewRuleRepository.Query().Any(vr => vr.ViewId == viewId && !vr.ViewRuleValues.Any());
        }

        /// <summary>
        /// Copies a view and its rule tree into a new view owned by the caller, optionally in
        /// another group. Returns false when the caller may not write to the target group or may
        /// not copy the source view.
        /// </summary>
        public bool CloneView(int id, string userProviderKey, int? viewGroupId)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            var originalView = _viewRepository.Get(id);

            // A target group counts only if the caller owns it, or is an administrator and the
            // group allows administrators to edit.
            if (viewGroupId.HasValue)
            {
                var targetGroup = _viewGroupRepository.Get(viewGroupId.Value);
                if (targetGroup.UserProviderKey != user.UserProviderKey && (!targetGroup.AdministratorsCanEdit || !user.IsAdministrator))
                    return false;
            }

            // The source may be copied by its owner, by the owner of its group, or by an
            // administrator when the group has AdministratorsCanEdit.
            if (originalView.UserProviderKey == user.UserProviderKey || user.IsAdministrator && originalView.ViewGroup.AdministratorsCanEdit || originalView.ViewGroup.UserProviderKey == user.UserProviderKey)
            {
                // The title gets the localized copy word in parentheses, with no space before it.
                // The clone is never a draft, and without a target group it stays in the source
                // view's group.
                View cloneView = new View()
                {
                    BaseTicketSet = originalView.BaseTicketSet,
                    Draft = false,
                    Title = originalView.Title + "(" + Localization.Copy + ")",
                    UserProviderKey = user.UserProviderKey,
                    Color = originalView.Color,
                    ModifiedDateUtc = DateTime.UtcNow,
                    ViewGroupId = viewGroupId ?? originalView.ViewGroupId,
                    ViewUsers = new List<ViewUser>()
                    {
                        new ViewUser()
                        {
                            // The clone becomes the caller's next favorite, numbered by
                            // GetCountOnlyFavoriteView. It takes RulesVisibility from the caller's
                            // row on the source view, or true when the caller has none.
                            Favorite = true,
                            UserProviderKey = user.UserProviderKey,
                            Index = GetCountOnlyFavoriteView(user.UserProviderKey),
                            RulesVisibility = originalView.ViewUsers.Any(an=>an.UserProviderKey == user.UserProviderKey)? originalView.ViewUsers.First(fr => fr.UserProviderKey == user.UserProviderKey).RulesVisibility:true
                        }
                    },
                };
                // Only root rules, with no ParentViewRuleId, are copied here. Children come along
                // through CopyViewRule's recursion, so each rule is copied once.
                List<ViewRule> copyViewRules = new List<ViewRule>();
                foreach (ViewRule viewRule in originalView.ViewRules.Where(wh => !wh.ParentViewRuleId.HasValue))
                {
                    copyViewRules.Add(CopyViewRule(viewRule));
                }
                cloneView.ViewRules = copyViewRules;
                _viewRepository.Insert(cloneView);
                this._unitOfWork.SaveChanges();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Favorite, enabled, non-draft views of the user. Unlike AllViewsForUser, no share test is
        /// applied; having a favorite row is enough.
        /// </summary>
        public IQueryable<View> GetAllFavoriteViewsForUser(string userProviderKey)
        {
            return GetAllAsQueryable().Where(v => !v.Draft && !v.Disabled && v.ViewUsers.Any(an => an.UserProviderKey == userProviderKey && an.Favorite));
        }

        /// <summary>
        /// Builds a fresh rule tree with the same fields and values. Ids, ViewId and parent links
        /// are not copied; the new rule is attached through the clone's ViewRules or a parent's
        /// Children.
        /// </summary>
        private ViewRule CopyViewRule(ViewRule rule)
        {
            ViewRule viewRule = new ViewRule()
            {
                CustomFieldId = rule.CustomFieldId,
                CustomFormFieldId = rule.CustomFormFieldId,
                Index = rule.Index,
                IsAND = rule.IsAND,
                PriorityId = rule.PriorityId,
                CategoryId = rule.CategoryId,
                PortalId = rule.PortalId,
                RuleField = rule.RuleField,
                RuleOperator = rule.RuleOperator,
                SlaId = rule.SlaId
            };
            // Both collections start empty, so a source rule without values or children yields
            // empty lists rather than null.
            viewRule.ViewRuleValues = new List<ViewRuleValue>();
            viewRule.Children = new List<ViewRule>();
            foreach (ViewRuleValue viewRuleValue in rule.ViewRuleValues)
            {
                viewRule.ViewRuleValues.Add(new ViewRuleValue()
                {
                    RuleValueBoolean = viewRuleValue.RuleValueBoolean,
                    RuleValueDateTime = viewRuleValue.RuleValueDateTime,
                    RuleValueDecimal = viewRuleValue.RuleValueDecimal,
                    RuleValueInt = viewRuleValue.RuleValueInt,
                    RuleValueLong = viewRuleValue.RuleValueLong,
                    RuleValueSpecial = viewRuleValue.RuleValueSpecial,
                    RuleValueString = viewRuleValue.RuleValueString
                });
            }
            foreach (ViewRule child in rule.Children)
            {
                viewRule.Children.Add(CopyViewRule(child));
            }
            return viewRule;
        }

        /// <summary>
        /// Public lookup that discards the AllTickets view id the private overload reports.
        /// </summary>
        public ViewUserTicketsCountCache GetTicketsCountFromCache(string userProviderKey, bool allTickets, bool archive, int? viewId)
        {
            int? allTicketsViewId;
            return GetTicketsCountFromCache(userProviderKey, allTickets, archive, viewId, out allTicketsViewId);
        }

        /// <summary>
        /// Finds the cached count row for user, view and archive flag. With allTickets the view id
        /// is replaced by the user's AllTickets view, which is created on first use.
        /// </summary>
        private ViewUserTicketsCountCache GetTicketsCountFromCache(string userProviderKey, bool allTickets, bool archive, int? viewId, out int? allTicketsViewId)
        {
            // When allTickets is false, viewId must have a value by the time the cache query below
            // is built.
            if (allTickets)
            {
                View viewAll = this._viewRepository.Query().FirstOrDefault(x => x.UserProviderKey == userProviderKey && x.AllTickets);
                if (viewAll != null)
                {
                    viewId = viewAll.ViewId;
                }
                else
                {
                    // Runs first because the new view takes its ViewGroupId from the user's IsMain
                    // group. Without a main group, FirstOrDefault returns null and reading Id
                    // throws.
                    CheckSystemViewGroupForUser(userProviderKey);
                    viewAll = new View()
                    {
                        UserProviderKey = userProviderKey,
                        AllTickets = true,
                        ModifiedDateUtc = DateTime.UtcNow,
                        Title = "ALL_TICKETS",
                        ViewGroupId = this._viewGroupRepository.Query().FirstOrDefault(fr => fr.UserProviderKey == userProviderKey && fr.IsMain).Id,
                        BaseTicketSet = BaseTicketSetEnum.SuperOperator
                    };
                    this._viewRepository.Insert(viewAll);
                    this._unitOfWork.SaveChanges();
                    viewId = viewAll.ViewId;
                }
                // Reported through the out parameter because reassigning viewId here does not
                // reach the caller's copy.
                allTicketsViewId = viewAll.ViewId;
            }
            else
            {
                allTicketsViewId = null;
            }
            IQueryable<ViewUserTicketsCountCache> cacheQuery;
            // At most one row is expected per user, view and archive flag; FirstOrDefault returns
            // null when none is cached yet.
            cacheQuery = this._viewUserTicketsCountCacheRepository.Query().Where(c => c.UserProviderKey == userProviderKey && c.ViewId == viewId.Value && c.Archive == archive);

            return cacheQuery.FirstOrDefault();
        }

        /// <summary>
        /// Stores a ticket count for a view, or for the user's AllTickets view, updating the
        /// existing cache row or inserting one.
        /// </summary>
        public void SaveTicketsCountToCache(string userProviderKey, bool allTickets, bool archive, int? viewId, int ticketsCount)
        {
            // The lookup and the insert run under one lock, so concurrent calls in this process
            // cannot both find no row and insert two.
            lock (_lockSaveTicketsCountToCache)
            {
                int? allTicketsViewId;
                ViewUserTicketsCountCache ticketsCountFromCache = GetTicketsCountFromCache(userProviderKey, allTickets, archive, viewId, out allTicketsViewId);
                if (ticketsCountFromCache == null)
                {
                    // For a missing explicit view the count is dropped without saving. With
                    // allTickets the view was just ensured, so this check passes.
                    if (viewId.HasValue)
                    {
                        if (!this._viewRepository.Query().Any(x => x.ViewId == viewId))
                        {
                            return;
                        }
                    }
                    // The key comes from the out value when allTickets is set, because the
                    // caller's viewId still holds what was passed in.
                    ticketsCountFromCache = new ViewUserTicketsCountCache()
                    {
                        UserProviderKey = userProviderKey,
                        ViewId = allTickets ? allTicketsViewId.Value : viewId.Value,
                        Archive = archive,
                        Count = ticketsCount,
                        UpdatedUtc = DateTime.UtcNow
                    };
                    this._viewUserTicketsCountCacheRepository.Insert(ticketsCountFromCache);
                }
                else
                {
                    ticketsCountFromCache.Count = ticketsCount;
                    ticketsCountFromCache.UpdatedUtc = DateTime.UtcNow;
                    this._viewUserTicketsCountCacheRepository.Update(ticketsCountFromCache);
                }
                this._unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Creates an unshared group owned by the user at Index 1, after moving the user's other
        /// non-main groups to 2 and up.
        /// </summary>
        public void CreateViewGroup(string name, string userProviderKey, string color)
        {
            ReindexForNewViewGroup(userProviderKey);
            _viewGroupRepository.Insert(new ViewGroup() { Name = name, ViewGroupUsers = new List<ViewGroupUser>() { new ViewGroupUser() { Favorite = true, Index = 1, Open = true, UserProviderKey = userProviderKey } }, UserProviderKey = userProviderKey, Color = color, ShareType = ViewGroupShareTypeEnum.Unshared });
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Renumbers the user's own non-main groups from 2 in their current per-user order, leaving
        /// 0 for the main group and 1 for a group about to be inserted. Example: indexes 1, 2, 3
        /// become 2, 3, 4.
        /// </summary>
        private void ReindexForNewViewGroup(string userProviderKey)
        {
            int index = 2;
            // Groups are ordered by this user's ViewGroupUser Index, and the list is materialized
            // before rows are changed or inserted.
            foreach (ViewGroup viewGroup in _viewGroupRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey && !wh.IsMain).OrderBy(or => or.ViewGroupUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Index).ToList())
            {
                ViewGroupUser viewGroupUser = viewGroup.ViewGroupUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey);
                if (viewGroupUser != null)
                {
                    viewGroupUser.Index = index;
                }
                else
                {
                    // An owned group without a row for the user gets one at the next index, and
                    // that row is saved at once. Changed existing rows are saved by the caller.
                    _viewGroupUserRepository.Insert(new ViewGroupUser() { Favorite = true, Index = index, Open = true, UserProviderKey = userProviderKey, ViewGroupId = viewGroup.Id });
                    _unitOfWork.SaveChanges();
                }
                index++;
            }
        }

        /// <summary>
        /// Entry point for the group list. It ensures the main group exists, creates default group
        /// and view rows, then returns favorite groups sorted by the user's Index.
        /// </summary>
        public List<ViewGroupResult> GetAllVisibleViewGroupsForUserWithCheckFavorite(string userProviderKey)
        {
            CheckSystemViewGroupForUser(userProviderKey);
            CreateDefaultFavoriteForViewGroup(userProviderKey);
            IQueryable<ViewGroupResult> groups = AllViewGroupsForUser(userProviderKey, true);

            var result = groups.OrderBy(or => or.Index).ToList();
            return result;
        }

        /// <summary>
        /// Creates the user's main group, called "System view group", once. It is unshared, open
        /// and favorite at Index 0, and it is saved immediately so later queries in the same call
        /// find it.
        /// </summary>
        private void CheckSystemViewGroupForUser(string userProviderKey)
        {
            if (!this._viewGroupRepository.Query().Any(an => an.IsMain && an.UserProviderKey == userProviderKey))
            {
                _viewGroupRepository.Insert(new ViewGroup() { ViewGroupUsers = new List<ViewGroupUser>() { new ViewGroupUser() { Favorite = true, Index = 0, Open = true, UserProviderKey = userProviderKey } }, IsMain = true, Name = "System view group", UserProviderKey = userProviderKey, ShareType = ViewGroupShareTypeEnum.Unshared });
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Group counterpart of CreateDefaultFavorite(string). Groups the user reaches through
        /// sharing get an open favorite row; groups reached only as administrator get a
        /// non-favorite row. View rows are then created as well.
        /// </summary>
        private void CreateDefaultFavoriteForViewGroup(string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            bool save = false;

            // Unassigned visible groups that pass the share test; only ids are loaded. The loop
            // variable named viewId below holds these group ids.
            List<int> viewGroupsNotAssignedYet = AllViewGroupsForUserWithDefaultConditions(userProviderKey, false)
                                                                                .Where(a => !a.ViewGroupUsers.Any(an => an.UserProviderKey == userProviderKey))
                                                                                .Where(a => a.UserProviderKey == userProviderKey
                            || a.ShareType == ViewGroupShareTypeEnum.ForEveryone
                            || a.ShareType == ViewGroupShareTypeEnum.Unshared && a.UserProviderKey == userProviderKey
                            || a.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser)
                            || a.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator
                            || a.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                                                                                (a.Users.Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.CustomerGroups.SelectMany(s => s.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey)))
                                                                                .Select(sl => sl.Id)
                                                                                .ToList();
            // New favorite groups are numbered upward from the next free group index, starting
            // from one read before any insert.
            int index = GetCountOnlyFavoriteViewGroup(userProviderKey);
            foreach (int viewId in viewGroupsNotAssignedYet)
            {
                save = true;
                _viewGroupUserRepository.Insert(new ViewGroupUser()
                {
                    ViewGroupId = viewId,
                    UserProviderKey = userProviderKey,
                    Favorite = true,
                    Index = index,
                    Open = true
                });
                index++;
            }


            // Groups reachable only through the administrator clause of
            // AllViewGroupsForUserWithDefaultConditions, which excludes the first pass's results.
            var notFavorite = AllViewGroupsForUserWithDefaultConditions(userProviderKey, false)
                                                                          .Where(a => !a.ViewGroupUsers.Any(an => an.UserProviderKey == userProviderKey))
                                                                          .Where(a => !(a.UserProviderKey == userProviderKey
                            || a.ShareType == ViewGroupShareTypeEnum.ForEveryone
                            || a.ShareType == ViewGroupShareTypeEnum.Unshared && a.UserProviderKey == userProviderKey
                            || a.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser)
                            || a.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator
                            || a.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                                                                                (a.Users.Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.CustomerGroups.SelectMany(s => s.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey))));
            // These rows get only the favorite flag set to false; Index and Open keep their
            // defaults.
            var notFav = notFavorite.Where(a => a.AdministratorsCanEdit && user.IsAdministrator)
                                                                                        .Select(sl => sl.Id)
                                                                                        .ToList();
            foreach (int viewGroupId in notFav)
            {
                save = true;
                _viewGroupUserRepository.Insert(new ViewGroupUser()
                {
                    ViewGroupId = viewGroupId,
                    UserProviderKey = userProviderKey,
                    Favorite = false
                });
            }

            // Creates the missing view rows, which runs that method's own save when it inserts
            // anything.
            CreateDefaultFavorite(userProviderKey);

            if (save)
            {
                this._unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Next free Index for a favorite group of this user: 0 when none exist, otherwise the
        /// highest Index plus 1. Example: main at 0 and groups at 1 to 3 give 4.
        /// </summary>
        public int GetCountOnlyFavoriteViewGroup(string userProviderKey)
        {
            if (!this._viewGroupUserRepository.Query().Any(vu => vu.UserProviderKey == userProviderKey && vu.Favorite))
            {
                return this._viewGroupUserRepository.Query().Where(vu => vu.UserProviderKey == userProviderKey && vu.Favorite).Count();
            }
            else
            {
                return this._viewGroupUserRepository.Query().Where(vu => vu.UserProviderKey == userProviderKey && vu.Favorite).Max(mx => mx.Index) + 1;
            }
        }

        /// <summary>
        /// Projects the visible groups into ViewGroupResult, merging in the user's row where one
        /// exists.
        /// </summary>
        public IQueryable<ViewGroupResult> AllViewGroupsForUser(string userProviderKey, bool justFavorite)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // Without a user row, Index falls back to -1, Open to true and Favorite to the share
            // test. Views drop AllTickets and drafts; with justFavorite they also drop views the
            // user marked non-favorite. DoNotLoadCount is true when any rule uses Contains or
            // DoesNotContain on Subject or on a text, date, multi-line or URL custom field or
            // custom form field.
            IQueryable<ViewGroupResult> groups = AllViewGroupsForUserWithDefaultConditions(userProviderKey, justFavorite)
                .Select(a => new ViewGroupResult()
                {
                    AdministratorsCanEdit = a.AdministratorsCanEdit,
                    Color = a.Color,
                    Id = a.Id,
                    Index = a.ViewGroupUsers.Any(c => c.UserProviderKey == userProviderKey) ? a.ViewGroupUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Index : -1,
                    IsMain = a.IsMain,
                    Name = a.Name,
                    ShareType = a.ShareType,
                    UserProviderKey = a.UserProviderKey,
                    ShowOnDesktopDefault = a.ShowOnDesktopDefault,
                    Open = a.ViewGroupUsers.Any(fr => fr.UserProviderKey == userProviderKey) ? a.ViewGroupUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Open : true,
                    Favorite = a.ViewGroupUsers.Any(fr => fr.UserProviderKey == userProviderKey) ? a.ViewGroupUsers.FirstOrDefault(fr => fr.UserProviderKey == userProviderKey).Favorite : a.UserProviderKey == userProviderKey
                        || a.ShareType == ViewGroupShareTypeEnum.ForEveryone
                        || a.ShareType == ViewGroupShareTypeEnum.Unshared && a.UserProviderKey == userProviderKey
                        || a.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser)
                        || a.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator
                        || a.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                                (a.Users.Any(an => an.UserProviderKey == userProviderKey)
                                || a.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                || a.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                || a.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                || a.CustomerGroups.SelectMany(s => s.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey)),
                    Views = a.Views.Where(wh => !wh.AllTickets && !wh.Draft).Where(wh => (justFavorite? (wh.ViewUsers.Count == 0 || (wh.ViewUsers.Any(an => an.UserProviderKey == userProviderKey && an.Favorite)) || !wh.ViewUsers.Any(an => an.UserProviderKey == userProviderKey)):true)).Select(x => new ViewGroupResult.ViewExtended() { View = x, DoNotLoadCount = x.ViewRules.Any(r => (r.RuleField == ViewRuleFieldEnum.Subject || (r.RuleField == ViewRuleFieldEnum.CustomField && (new CustomFieldTypeEnum[] { CustomFieldTypeEnum.Textbox, CustomFieldTypeEnum.Date, CustomFieldTypeEnum.MultiLine, CustomFieldTypeEnum.Url }.Contains(r.CustomField.CustomFieldType))) || (r.RuleField == ViewRuleFieldEnum.CustomFormField && (new CustomFieldTypeEnum[] { CustomFieldTypeEnum.Textbox, CustomFieldTypeEnum.Date, CustomFieldTypeEnum.MultiLine, CustomFieldTypeEnum.Url }.Contains(r.CustomFormField.Type)))) && (new ViewRuleOperatorEnum[] { ViewRuleOperatorEnum.Contains, ViewRuleOperatorEnum.DoesNotContain }.Contains(r.RuleOperator))) }).ToList()
                });

            return groups;
        }


        /// <summary>
        /// Manage screens get every visible group and view, with no favorite filtering.
        /// </summary>
        public IQueryable<ViewGroupResult> AllViewGroupsForUserForManage(string userProviderKey)
        {
            return AllViewGroupsForUser(userProviderKey, false);
        }

        /// <summary>
        /// Visible groups for the user, using the same share test as views plus administrator
        /// access to AdministratorsCanEdit groups.
        /// </summary>
        private IQueryable<ViewGroup> AllViewGroupsForUserWithDefaultConditions(string userProviderKey, bool justFavorite)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            IQueryable<ViewGroup> groups = this._viewGroupRepository.Query().Where(a => a.UserProviderKey == userProviderKey ||
                                                                                a.ShareType == ViewGroupShareTypeEnum.ForEveryone
                                                                                || a.ShareType == ViewGroupShareTypeEnum.Unshared && a.UserProviderKey == userProviderKey
                                                                                || a.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (user.IsSmartUser || user.IsEndUser)
                                                                                || a.ShareType == ViewGroupShareTypeEnum.ForOperators && user.IsOperator
                                                                                || a.ShareType == ViewGroupShareTypeEnum.ForOthers &&
                                                                                (a.Users.Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                                                                                || a.CustomerGroups.SelectMany(s => s.Customers.SelectMany(x => x.Users)).Any(an => an.UserProviderKey == userProviderKey))
                                                                                || a.AdministratorsCanEdit && user.IsAdministrator);
            // The favorite filter keeps groups with no rows, groups whose row for this user is a
            // favorite, and groups where this user has no row yet.
            if (justFavorite)
            {
                groups = groups.Where(a => (a.ViewGroupUsers.Count == 0 || (a.ViewGroupUsers.Any(an => an.UserProviderKey == userProviderKey && an.Favorite)) || !a.ViewGroupUsers.Any(an => an.UserProviderKey == userProviderKey)));
            }
            return groups;
        }


        public ViewGroup GetViewGroup(int id)
        {
            return _viewGroupRepository.Get(id);
        }

        /// <summary>
        /// Deletes the group by id through the repository and commits at once.
        /// </summary>
        public void DeleteViewGroup(int id)
        {
            this._viewGroupRepository.Delete(id);
            this._unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Copies a group, with its sharing settings and all its views, into a new group owned by
        /// the caller. Returns false when the caller is neither the owner nor an administrator on
        /// an AdministratorsCanEdit group.
        /// </summary>
        public bool CloneViewGroup(int id, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            var clonedGroup = _viewGroupRepository.Get(id);

            if (clonedGroup.UserProviderKey == user.UserProviderKey || user.IsAdministrator && clonedGroup.AdministratorsCanEdit)
            {
                ViewGroup newGroup = new ViewGroup();
                newGroup.Name = clonedGroup.Name + "(" + Localization.Copy + ")";
                newGroup.UserProviderKey = user.UserProviderKey;
                newGroup.Color = clonedGroup.Color;
                newGroup.ShareType = clonedGroup.ShareType;
                // InternalGroups, Customers and OperatorGroups are assigned by reference from the
                // source group. Users is rebuilt as new ViewGroupShareUser objects, one per source
                // key.
                newGroup.InternalGroups = clonedGroup.InternalGroups;
                newGroup.AdministratorsCanEdit = clonedGroup.AdministratorsCanEdit;
                newGroup.Customers = clonedGroup.Customers;
                newGroup.OperatorGroups = clonedGroup.OperatorGroups;
                // The new group's row for the caller sits at Index 1, open and favorite.
                newGroup.Users = clonedGroup.Users.Select(sl => new ViewGroupShareUser() { UserProviderKey = sl.UserProviderKey }).ToList();
                newGroup.ViewGroupUsers = new List<ViewGroupUser>() { new ViewGroupUser() { Favorite = true, Index = 1, Open = true, UserProviderKey = userProviderKey } };
                // Saved first, so newGroup.Id exists before the views are cloned into it.
                _viewGroupRepository.Insert(newGroup);
                this._unitOfWork.SaveChanges();

                // The views are listed once before the loop. Each CloneView runs its own
                // permission checks and save, and views it refuses are skipped silently.
                foreach (View view in clonedGroup.Views.ToList())
                {
                    CloneView(view.ViewId, userProviderKey, newGroup.Id);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the gap left by a group. Every group row of this user with a higher Index moves
        /// up by one, and the row itself keeps its Index. Example: 0, 1, 2, 3 with the group at 1
        /// become 0, 1, 2 for the others.
        /// </summary>
        public void RepeatViewGroupOrderForUser(string userProviderKey, int id, bool callSaveChanges = true)
        {
            ViewGroupUser viewGroupUser = _viewGroupUserRepository.Query().FirstOrDefault(vu => vu.ViewGroupId == id && vu.UserProviderKey == userProviderKey);

            // Assumes a row exists for the user and group, because its Index is read inside the
            // query.
            IQueryable<ViewGroupUser> viewGroupUsers = _viewGroupUserRepository.Query().Where(vu => vu.Index > viewGroupUser.Index && vu.UserProviderKey == userProviderKey);
            foreach (ViewGroupUser vu in viewGroupUsers)
            {
                vu.Index = vu.Index - 1;
            }

            // ChangeViewGroupFavorite passes false and lets UpdateViewGroup commit the shift
            // together with the favorite change.
            if (callSaveChanges)
            {
                this._unitOfWork.SaveChanges();
            }
        }

        public void UpdateViewGroup(ViewGroup viewGroup)
        {
            this._viewGroupRepository.Update(viewGroup);
            this._unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Sets or clears the favorite flag on the user's row for a group. First throws if the user
        /// has no row.
        /// </summary>
        public void ChangeViewGroupFavorite(int id, bool selected, string userProviderKey)
        {
            ViewGroup viewGroup = GetViewGroup(id);
            ViewGroupUser groupUser = viewGroup.ViewGroupUsers.First(fr => fr.UserProviderKey == userProviderKey);
            groupUser.Favorite = selected;
            // A newly chosen favorite moves to the end, at the next free group index.
            if (selected)
            {
                groupUser.Index = GetCountOnlyFavoriteViewGroup(userProviderKey);
            }
            // Removing a favorite closes the gap in the remaining indexes before the single save
            // in UpdateViewGroup.
            if (!selected)
            {
                RepeatViewGroupOrderForUser(userProviderKey, id, false);
            }
            UpdateViewGroup(viewGroup);
        }

        /// <summary>
        /// View version of ChangeViewGroupFavorite. It commits through UpdateItem, which also
        /// refreshes ModifiedDateUtc.
        /// </summary>
        public void ChangeViewFavorite(int id, bool selected, string userProviderKey)
        {
            View view = GetView(id);
            ViewUser viewUser = view.ViewUsers.First(fr => fr.UserProviderKey == userProviderKey);
            viewUser.Favorite = selected;
            if (selected)
            {
                viewUser.Index = GetCountOnlyFavoriteView(userProviderKey);
            }
            if (!selected)
            {
                RepeatOrderForUser(userProviderKey, id, false);
            }
            UpdateItem(view);
        }

        /// <summary>
        /// Stores the user's expanded or collapsed state for a group. First throws when the user
        /// has no row for it.
        /// </summary>
        public void ChangeViewGroupOpen(int id, bool open, string userProviderKey)
        {
            ViewGroup viewGroup = GetViewGroup(id);
            ViewGroupUser groupUser = viewGroup.ViewGroupUsers.First(fr => fr.UserProviderKey == userProviderKey);
            groupUser.Open = open;
            UpdateViewGroup(viewGroup);
        }

        /// <summary>
        /// Renames and recolors a group for its owner, or for an administrator when the group has
        /// AdministratorsCanEdit. Otherwise it does nothing.
        /// </summary>
        public void UpdateViewGroup(int id, string name, string color, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            ViewGroup viewGroup = GetViewGroup(id);

            if (viewGroup.UserProviderKey == user.UserProviderKey || user.IsAdministrator && viewGroup.AdministratorsCanEdit)
            {
                viewGroup.Name = name;
                viewGroup.Color = color;
                this._viewGroupRepository.Update(viewGroup);
                this._unitOfWork.SaveChanges();
            }
        }


        /// <summary>
        /// Moves a favorite group to newPosition in the user's list and renumbers all the user's
        /// favorite group rows 0..n-1.
        /// </summary>
        public void ChangeViewGroupOrder(int id, int newPosition, string userProviderKey)
        {
            // Sorting by IsMain descending puts the main group first, ahead of the Index order.
            // Example: [Main, A, B, C] with C moved to 1 gives [Main, C, A, B], indexed 0 to 3.
            List<ViewGroupUser> lista = _viewGroupUserRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey && wh.Favorite).OrderByDescending(orderby => orderby.ViewGroup.IsMain).ThenBy(or => or.Index).ToList();
            ViewGroupUser moved = lista.FirstOrDefault(fr => fr.ViewGroupId == id);

            lista.Remove(moved);
            // Positions outside 0 to Count throw, as List.Insert does. A newPosition of 0 places
            // the moved group above the main group.
            lista.Insert(newPosition, moved);

            foreach (var vu in lista)
            {
                vu.Index = lista.IndexOf(vu);
                _viewGroupUserRepository.Update(vu);
            }
            _unitOfWork.SaveChanges();
        }
        /// <summary>
        /// Groups offered when choosing a target group: the same prepared favorite list, limited to
        /// groups the user owns or may edit as administrator. These are the same conditions
        /// ChangeOrder and CloneView check.
        /// </summary>
        public List<ViewGroupResult> GetAllVisibleViewGroupsForSelect(string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            CheckSystemViewGroupForUser(userProviderKey);
            CreateDefaultFavoriteForViewGroup(userProviderKey);
            return AllViewGroupsForUser(userProviderKey, true).Where(w => w.UserProviderKey == userProviderKey || w.AdministratorsCanEdit && user.IsAdministrator).OrderBy(or => or.Index).ToList();
        }
    }
}
