/*
 * Manages each user's desktop: ordered groups that hold ordered items, which are either views or
 * sticky notes. State is kept through repositories, and each state-changing public method ends
 * with a unit-of-work SaveChanges when it changes anything. Every lookup filters on the user
 * provider key, so an id belonging to another user matches nothing and the call does nothing or
 * returns null or false. Groups and items carry a zero-based Index, and the private insert and
 * remove helpers shift sibling indexes so positions stay contiguous. Reading the groups first
 * places shared or default-visible views into one of the user's groups, so that read also writes.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Application.Interfaces;
using System;
using System.Linq.Expressions;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Services
{
    /// <summary>
    /// Callers pass the user provider key on every call, and no user state is held between calls.
    /// </summary>
    public class DesktopService : IDesktopService
    {
        private IDesktopGroupRepository _desktopGroupRepository;
        private IDesktopItemRepository _desktopItemRepository;
        private IDesktopViewRepository _desktopViewRepository;
        private IDesktopStickyNoteRepository _desktopStickyNoteRepository;
        private IViewRepository _viewRepository;
        private IUnitOfWork _unitOfWork;
        private ITicketRepository _ticketRepository;
        private IViewService _viewService;

        public DesktopService(IDesktopGroupRepository desktopGroupRepository, IUnitOfWork unitOfWork, IViewRepository viewRepository, ITicketRepository ticketRepository, IDesktopItemRepository desktopItemRepository, IViewService viewService, IDesktopViewRepository desktopViewRepository, IDesktopStickyNoteRepository desktopStickyNoteRepository)
        {
            _desktopGroupRepository = desktopGroupRepository;
            _desktopItemRepository = desktopItemRepository;
            _viewRepository = viewRepository;
            _unitOfWork = unitOfWork;
            _ticketRepository = ticketRepository;
            _viewService = viewService;
            _desktopViewRepository = desktopViewRepository;
            _desktopStickyNoteRepository = desktopStickyNoteRepository;
        }

        public int CreateGroup(string name, string userProviderKey)
        {
            // The new group goes after the user's existing ones: with groups at indexes 0, 1 and 2
            // the count is 3, so it gets Index 3.
            var indexNextGroup = _desktopGroupRepository.Query().Count(an => an.UserProviderKey == userProviderKey);

            DesktopGroup group = new DesktopGroup
            {
                Name = name,
                UserProviderKey = userProviderKey,
                Index = indexNextGroup
            };

            _desktopGroupRepository.Insert(group);
            _unitOfWork.SaveChanges();

            // The Id is read after SaveChanges, so the stored group's id is returned.
            return group.Id;
        }

        public List<DesktopGroup> GetDesktopGroups(string userProviderKey)
        {
            // This may insert a group and desktop views and save them before the groups are
            // queried, so a first call for a user can create data.
            SetSharedViewsOnGroup(userProviderKey);
            return _desktopGroupRepository.Query().Where(dg => dg.UserProviderKey == userProviderKey).OrderBy(or=>or.Index).ToList();
        }

        public DesktopGroup GetDesktopGroup(int id, string userProviderKey)
        {
            return _desktopGroupRepository.Query().FirstOrDefault(fr => fr.Id == id && fr.UserProviderKey == userProviderKey);
        }

        private void SetSharedViewsOnGroup(string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey, false, default(UserAccountStorageEnum?));
            // Keeps views that show on the desktop by default and have no desktop row for this
            // user, plus views with a visible desktop row that has no group. Views the user has a
            // ViewUsers entry for come first, ordered by that entry's Index, and the rest follow
            // with key 0. The query is deferred, so Any and the foreach below each run it.
            var sharedViews = _viewService.AllViewsForUser(userProviderKey).Where(v => (v.ViewGroup.ShowOnDesktopDefault && !v.DesktopViews.Any(an=> an.UserProviderKey == userProviderKey)) //Show by default and not associated with any view to this user
                                                                || v.DesktopViews.Any(an => an.UserProviderKey == userProviderKey && !an.GroupId.HasValue && an.Show))//Show on desktop view marked and without group
                                                       .OrderByDescending(or => or.ViewUsers.Any(an=> an.UserProviderKey == userProviderKey)).ThenBy(or => or.ViewUsers.Any(an=> an.UserProviderKey == userProviderKey) ? or.ViewUsers.FirstOrDefault(fr=> fr.UserProviderKey == userProviderKey).Index : 0);
            if (sharedViews.Any())
            {
                // This takes whichever of the user's groups the query returns first, with no
                // ordering applied.
                DesktopGroup group = _desktopGroupRepository.Query().FirstOrDefault(fr => fr.UserProviderKey == userProviderKey);
                int indexInGroup = 0;
                if (group == null)
                {
                    //CREATE GROUP
                    group = new DesktopGroup {UserProviderKey = userProviderKey, Name = ""};
                    _desktopGroupRepository.Insert(group);
                }
                else
                {
                    // New entries are appended after every item already in the group, views and
                    // sticky notes alike.
                    indexInGroup = _desktopItemRepository.Query().Count(fr => fr.UserProviderKey == userProviderKey && fr.GroupId == group.Id);
                }
                foreach (View view in sharedViews)
                {
                    DesktopView desktopView = view.DesktopViews.FirstOrDefault(an => an.UserProviderKey == userProviderKey);
                    // An existing row is reassigned directly to the group at the next index,
                    // without shifting other items; the filter only lets through rows already
                    // marked Show.
                    if (desktopView != null)
                    {
                        desktopView.Group = group;
                        desktopView.Index = indexInGroup;
                        _desktopViewRepository.Update(desktopView);
                    }
                    else
                    {
                        //Add view to tab
                        desktopView = new DesktopView()
                        {
                            UserProviderKey = userProviderKey,
                            ViewId = view.ViewId,
                            Show = true
                        };
                        // Since indexInGroup equals the item count, the helper normally has
                        // nothing to shift; it marks the view shown and adds it to group.Items,
                        // and the Insert call then registers the new row.
                        InsertDesktopItemToGroup(group, indexInGroup, userProviderKey, desktopView);
                        _desktopViewRepository.Insert(desktopView);
                    }
                    indexInGroup++;
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Moves an item to a position in a group, possibly the same group. Nothing happens unless
        /// both the item and the target group belong to the user. Example: group A holds items at
        /// 0, 1 and 2; moving item 1 to position 0 first removes it (item 2 becomes 1), then shifts
        /// 0 and 1 up to 1 and 2, and the moved item takes 0.
        /// </summary>
        public void SetPositionAndGroup(string userProviderKey, int itemId, int position, int groupId)
        {
            DesktopItem desktopItem = _desktopItemRepository.Query().FirstOrDefault(fr => fr.UserProviderKey == userProviderKey && fr.Id == itemId);
            DesktopGroup newGroup = _desktopGroupRepository.Query().FirstOrDefault(fr => fr.Id == groupId && fr.UserProviderKey == userProviderKey);
            if (desktopItem != null && newGroup != null)
            {
                DesktopGroup oldGroup = desktopItem.Group;
                // A null old group is skipped by the helper, so ungrouped items can be placed too;
                // the view is hidden here and shown again by the insert.
                RemoveDesktopItemFromGroup(oldGroup, desktopItem.Index, userProviderKey, desktopItem);
                InsertDesktopItemToGroup(newGroup, position, userProviderKey, desktopItem);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Makes room by raising the index of every same-user item at or after position, then adds
        /// the item there. A view is marked shown. The list is created when missing, and the caller
        /// saves.
        /// </summary>
        private void InsertDesktopItemToGroup(DesktopGroup group, int position, string userProviderKey, DesktopItem desktopItem)
        {
            if (group.Items != null)
                foreach (DesktopItem item in group.Items.Where(ps => ps.Index >= position && ps.UserProviderKey == userProviderKey))
                {
                    item.Index++;
                }

            if(group.Items == null)
                group.Items = new List<DesktopItem>();
            if(desktopItem is DesktopView)
                ((DesktopView) desktopItem).Show = true;
            desktopItem.Index = position;
            group.Items.Add(desktopItem);
        }

        /// <summary>
        /// Hides a view, detaches the item and closes the gap: with indexes 0, 1, 2 and 3, removing
        /// position 1 turns 2 and 3 into 1 and 2. A null group leaves the item, including its Show
        /// flag, untouched.
        /// </summary>
        private void RemoveDesktopItemFromGroup(DesktopGroup group, int position, string userProviderKey, DesktopItem desktopItem)
        {
            if (group != null)
            {
                if (desktopItem is DesktopView)
                    ((DesktopView) desktopItem).Show = false;
                group.Items.Remove(desktopItem);
                foreach (DesktopItem item in group.Items.Where(ps => ps.Index > position && ps.UserProviderKey == userProviderKey))
                {
                    item.Index--;
                }
            }
        }

        /// <summary>
        /// Returns false when the group is not the user's or still holds items, so only empty
        /// groups are deleted.
        /// </summary>
        public bool DeleteGroup(int id, string userProviderKey)
        {
            DesktopGroup group = _desktopGroupRepository.Query().FirstOrDefault(fr => fr.Id == id && fr.UserProviderKey == userProviderKey);
            if (group == null) return false;
            if(group.Items.Any()) return false;
            // Groups after the deleted one move down: deleting index 1 of 0, 1 and 2 turns 2 into
            // 1. ToList loads them before they are changed.
            foreach (DesktopGroup otherGroup in _desktopGroupRepository.Query().Where(x => x.UserProviderKey == userProviderKey && x.Index > group.Index).ToList())
            {
                otherGroup.Index--;
                _desktopGroupRepository.Update(otherGroup);
            }
            _desktopGroupRepository.Delete(group);
            _unitOfWork.SaveChanges();
            return true;
        }

        public void EditGroup(int id, string name, string userProviderKey)
        {
            DesktopGroup group = _desktopGroupRepository.Query().FirstOrDefault(fr => fr.Id == id && fr.UserProviderKey == userProviderKey);
            if (group != null)
            {
                group.Name = name;
                _desktopGroupRepository.Update(group);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the user's non-draft views that are not currently on the desktop, for offering
        /// to add. Visibility comes from the user's desktop row's Show flag when a row exists,
        /// otherwise from the view group's ShowOnDesktopDefault.
        /// </summary>
        public IQueryable<View> ViewsForGroup(string userProviderKey)
        {
            return _viewService.AllViewsForUser(userProviderKey).Where(v =>
                !(v.DesktopViews.Any(an => an.UserProviderKey == userProviderKey) ? v.DesktopViews.FirstOrDefault(f => f.UserProviderKey == userProviderKey).Show : v.ViewGroup.ShowOnDesktopDefault) 
                && !v.Draft);
        }

        /// <summary>
        /// Appends the requested views to the end of the group in query order and returns them. Ids
        /// not among the user's views are ignored, and a missing group gives an empty list.
        /// </summary>
        public List<DesktopView> AddViewsOnDesktop(int groupId, string userProviderKey, List<int> viewsIds)
        {
            List<DesktopView> desktopViews = new List<DesktopView>();

            DesktopGroup group = _desktopGroupRepository.Query().FirstOrDefault(fr => fr.Id == groupId && fr.UserProviderKey == userProviderKey);
            if (group != null)
            {
                var views = _viewService.AllViewsForUser(userProviderKey).Where(wh=> viewsIds.Contains(wh.ViewId));

                int indexInGroup = _desktopItemRepository.Query().Count(fr => fr.UserProviderKey == userProviderKey && fr.GroupId == groupId);
                foreach (View view in views)
                {
                    // An existing row for the view is reused, so a view has one desktop row per
                    // user; it is moved here by direct assignment, without the remove helper
                    // adjusting its old group.
                    DesktopView desktopView = _desktopViewRepository.Query().OfType<DesktopView>().FirstOrDefault(fr => fr.UserProviderKey == userProviderKey && fr.ViewId == view.ViewId);
                    if (desktopView == null)
                    {
                        desktopView = new DesktopView
                        {
                            GroupId = groupId,
                            ViewId = view.ViewId,
                            UserProviderKey = userProviderKey,
                            Show = true,
                            Index = indexInGroup
                        };
                        _desktopViewRepository.Insert(desktopView);
                    }
                    else
                    {
                        desktopView.GroupId = groupId;
                        desktopView.Index = indexInGroup;
                        desktopView.Show = true;
                        _desktopViewRepository.Update(desktopView);
                    }
                    desktopViews.Add(desktopView);
                    indexInGroup++;
                }
                // Nothing is saved when no requested view matched.
                if (desktopViews.Any())
                {
                    _unitOfWork.SaveChanges();
                }
            }

            return desktopViews;
        }

        /// <summary>
        /// Views whose group shows on the desktop by default keep their row, now with Show false.
        /// Without that row, the shared-view pass in GetDesktopGroups would treat the view as
        /// default-visible and put it back. Any other item is deleted.
        /// </summary>
        public void RemoveDesktopItem(int id, string userProviderKey)
        {
            DesktopItem item =  _desktopItemRepository.Query().FirstOrDefault(fr => fr.Id == id && fr.UserProviderKey == userProviderKey);
            if (item != null)
            {
                RemoveDesktopItemFromGroup(item.Group, item.Index, userProviderKey, item);
                if (item is DesktopView && ((DesktopView) item).View.ViewGroup.ShowOnDesktopDefault)
                    _desktopViewRepository.Update((DesktopView) item);
                else
                    _desktopItemRepository.Delete(item);
                _unitOfWork.SaveChanges();
            }
        }

        public DesktopView SaveDesktopViewName(int id, string userProviderKey, string name)
        {
            DesktopView item = _desktopViewRepository.Query().FirstOrDefault(x => x.Id == id && x.UserProviderKey == userProviderKey);
            if (item != null)
            {
                // Blank or whitespace-only names are stored as null rather than as empty text.
                item.Name = !string.IsNullOrWhiteSpace(name) ? name : null;
                _desktopViewRepository.Update(item);
                _unitOfWork.SaveChanges();
            }
            return item;
        }

        public DesktopItem SaveDesktopItemColor(int id, string userProviderKey, string color)
        {
            DesktopItem item = _desktopItemRepository.Query().FirstOrDefault(x => x.Id == id && x.UserProviderKey == userProviderKey);
            if (item != null)
            {
                item.Color = color;
                _desktopItemRepository.Update(item);
                _unitOfWork.SaveChanges();
            }
            return item;
        }

        /// <summary>
        /// Returns null when the group is not the user's. Otherwise the note is appended after the
        /// items already in the group; with three items it gets Index 3.
        /// </summary>
        public DesktopStickyNote NewDesktopStickyNote(int groupId, string userProviderKey)
        {
            DesktopGroup group = _desktopGroupRepository.Query().FirstOrDefault(fr => fr.Id == groupId && fr.UserProviderKey == userProviderKey);
            if (group == null) return null;
            DesktopStickyNote item = new DesktopStickyNote()
            {
                GroupId = groupId,
                UserProviderKey = userProviderKey,
                Index = _desktopItemRepository.Query().Where(x => x.GroupId == groupId && x.UserProviderKey == userProviderKey).Count()
            };
            _desktopStickyNoteRepository.Insert(item);
            _unitOfWork.SaveChanges();

            return item;
        }

        public DesktopStickyNote SaveStickyNoteText(int id, string userProviderKey, string text)
        {
            DesktopStickyNote item = _desktopStickyNoteRepository.Query().FirstOrDefault(x => x.Id == id && x.UserProviderKey == userProviderKey);
            if (item != null)
            {
                item.Text = text;
                _desktopStickyNoteRepository.Update(item);
                _unitOfWork.SaveChanges();
            }
            return item;
        }

        /// <summary>
        /// Swaps the group with its neighbour: a group at index 2 moved up looks for index 3, and
        /// if one exists they trade, 3 becoming 2 and this group 3. With no neighbour, at either
        /// end, nothing changes.
        /// </summary>
        public void MoveDesktopGroup(int id, string userProviderKey, bool incrementIndex)
        {
            DesktopGroup item = _desktopGroupRepository.Query().FirstOrDefault(x => x.Id == id && x.UserProviderKey == userProviderKey);
            if (item != null)
            {
                int newIndex = incrementIndex ? item.Index + 1 : item.Index - 1;
                DesktopGroup otherGroup = _desktopGroupRepository.Query().FirstOrDefault(x => x.Index == newIndex && x.UserProviderKey == userProviderKey);
                if (otherGroup != null)
                {
                    otherGroup.Index = item.Index;
                    item.Index = newIndex;

                    _desktopGroupRepository.Update(otherGroup);
                    _desktopGroupRepository.Update(item);

                    _unitOfWork.SaveChanges();
                }
            }
        }

        public IQueryable<View> GetVisibleDesktopViews(string userProviderKey)
        {
            // Only views with a desktop row marked Show are returned; default-visible views the
            // user has no row for are not included.
            return _desktopViewRepository.Query().Where(x => x.UserProviderKey == userProviderKey && x.Show).Select(x => x.View);
        }
    }
}
