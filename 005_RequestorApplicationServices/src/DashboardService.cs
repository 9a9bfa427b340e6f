/*
 * Manages user dashboards and their items: creating, updating, cloning, deleting and sharing
 * dashboards, tracking each user's favorite, placing items in layout cells, and building top-N tag
 * and category statistics for dashboard widgets. Access checks run through the users returned by
 * MembershipR: Get(userProviderKey, id) returns a dashboard only to its owner or an administrator,
 * and most write methods go through it first. Item methods check access against the item's parent
 * dashboard. Each change is written with IUnitOfWork.SaveChanges, so repository inserts, updates
 * and deletes are not persisted until that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using System.Linq.Expressions;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Services
{
    public class DashboardService : IDashboardService
    {
        /// <summary>
        /// Repositories are used through their Query() sources and Insert/Update/Delete calls; the
        /// related lookups (customers, groups, tags, categories) are only read here.
        /// </summary>
        ICustomerRepository _customerRepository;
        IInternalGroupRepository _internalGroupRepository;
        IOperatorGroupRepository _operatorGroupRepository;
        IDashboardItemRepository _dashboardItemRepository;
        IDashboardRepository _dashboardRepository;
        IDashboardUserSettingRepository _dashboardUserSettingRepository;
        ITagRepository _tagRepository;
        ICategoryRepository _categoryRepository;

        IUnitOfWork _unitOfWork;

        /// <summary>
        /// All dependencies are injected and kept for the service's lifetime; no null checks are
        /// done on them.
        /// </summary>
        public DashboardService(ICustomerRepository customerRepository,
                           IInternalGroupRepository internalGroupRepository,
                           IOperatorGroupRepository operatorGroupRepository,
                           IDashboardRepository dashboardRepository,
                           IUnitOfWork unitOfWork,
                           IDashboardUserSettingRepository dashboardUserSettingRepository,
                           IDashboardItemRepository dashboardItemRepository, ITagRepository tagRepository, ICategoryRepository categoryRepository)
        {
            _customerRepository = customerRepository;
            _internalGroupRepository = internalGroupRepository;
            _operatorGroupRepository = operatorGroupRepository;
            _dashboardRepository = dashboardRepository;
            _unitOfWork = unitOfWork;
            _dashboardUserSettingRepository = dashboardUserSettingRepository;
            _dashboardItemRepository = dashboardItemRepository;
            _tagRepository = tagRepository;
            _categoryRepository = categoryRepository;


        }


        /// <summary>
        /// Lets the repository's WhereRights decide visibility from the caller's key and role
        /// flags; smart users and end users are passed as one combined flag.
        /// </summary>
        public IQueryable<Dashboard> AllDashboards(string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            return _dashboardRepository.WhereRights(user.UserProviderKey, user.IsOperator, user.IsSmartUser || user.IsEndUser);
        }

        public IQueryable<Dashboard> AllDashboardsForAdmin(string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            return _dashboardRepository.AllDashboardsForAdmin(user.UserProviderKey, user.IsOperator, user.IsSmartUser || user.IsEndUser);
        }

        /// <summary>
        /// A null id or user list becomes an empty list, so the dashboard starts with no links of
        /// that kind. Ids with no matching row are dropped silently by the Where/Contains query;
        /// for example, customers [1, 99] with no customer 99 links only customer 1.
        /// </summary>
        public int Create(Dashboard dashboard, List<int> customers, List<int> internalGroups, List<int> operatorGroups, List<string> users)
        {
            if (customers == null)
                customers = new List<int>();
            if (internalGroups == null)
                internalGroups = new List<int>();
            if (operatorGroups == null)
                operatorGroups = new List<int>();
            if (users == null)
                users = new List<string>();

            dashboard.Customers = _customerRepository.Query().Where(wh => customers.Contains(wh.Id)).ToList();
            dashboard.InternalGroups = _internalGroupRepository.Query().Where(wh => internalGroups.Contains(wh.Id)).ToList();
            dashboard.OperatorGroups = _operatorGroupRepository.Query().Where(wh => operatorGroups.Contains(wh.Id)).ToList();
            // One DashboardUser is made per string, so a repeated key gives repeated rows.
            dashboard.DashboardUsers = users.Select(sl => new DashboardUser { UserProviderKey = sl }).ToList();

            _dashboardRepository.Insert(dashboard);
            // SaveChanges must run before reading dashboard.Id, which is filled in by the insert.
            _unitOfWork.SaveChanges();
            return dashboard.Id;
        }

        public void Update(string userProviderKey, Dashboard dashboard, List<int> customers, List<int> internalGroups, List<int> operatorGroups, List<string> users)
        {
            // Only the owner or an administrator gets a dashboard back; otherwise the whole update
            // is skipped without an error.
            var getDB = Get(userProviderKey, dashboard.Id);
            if (getDB != null)
            {
                if (customers == null)
                    customers = new List<int>();
                if (internalGroups == null)
                    internalGroups = new List<int>();
                if (operatorGroups == null)
                    operatorGroups = new List<int>();
                if (users == null)
                    users = new List<string>();

                // The existing links are cleared on the loaded entity before the new lists are
                // assigned, so the old associations are removed rather than kept next to the new
                // ones.
                getDB.Customers.Clear();

                getDB.InternalGroups.Clear();

                getDB.OperatorGroups.Clear();

                getDB.DashboardUsers.Clear();

                // Only these display and sharing fields are copied from the incoming object;
                // OwnerKey and UniqueId keep their stored values.
                getDB.AllOperators = dashboard.AllOperators;
                getDB.AllUsers = dashboard.AllUsers;
                getDB.Color = dashboard.Color;

                getDB.LayoutType = dashboard.LayoutType;
                getDB.Name = dashboard.Name;
                getDB.RestrictVisibility = dashboard.RestrictVisibility;
                getDB.ShareType = dashboard.ShareType;
                getDB.UniqueEnable = dashboard.UniqueEnable;


                getDB.Customers = _customerRepository.Query().Where(wh => customers.Contains(wh.Id)).ToList();
                getDB.InternalGroups = _internalGroupRepository.Query().Where(wh => internalGroups.Contains(wh.Id)).ToList();
                getDB.OperatorGroups = _operatorGroupRepository.Query().Where(wh => operatorGroups.Contains(wh.Id)).ToList();
                // Unlike Create, the new user rows get DashboardId set explicitly, because the
                // dashboard already exists.
                getDB.DashboardUsers = users.Select(sl => new DashboardUser { DashboardId = dashboard.Id, UserProviderKey = sl }).ToList();

                _dashboardRepository.Update(getDB);
                _unitOfWork.SaveChanges();
            }
        }

        public void Delete(int id, string userProviderKey)
        {

            // Deletion goes through the same owner-or-administrator lookup, so other callers
            // cannot delete the dashboard.
            var getDB = Get(userProviderKey, id);
            if (getDB != null)
            {
                _dashboardRepository.Delete(getDB);
                _unitOfWork.SaveChanges();
            }
        }

        public Dashboard Get(string userProviderKey, int id)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // When the user is an administrator the owner test is true for every row, so the
            // result is just the dashboard with that id.
            return _dashboardRepository.Query().Where(wh => wh.OwnerKey == userProviderKey || user.IsAdministrator).FirstOrDefault(fr => fr.Id == id);
        }

        public Dashboard GetIncludeSharedDashboard(string userProviderKey, int id)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            // Unlike Get, this also returns dashboards shared with the caller through WhereRights,
            // with the administrator flag passed as well.
            return _dashboardRepository.WhereRights(user.UserProviderKey, user.IsOperator, user.IsSmartUser || user.IsEndUser, user.IsAdministrator).FirstOrDefault(fr => fr.Id == id);
        }

        public string SaveUniqueId(int id, string userProviderKey)
        {
            string uniqueId;
            // Draws 15-character random strings until none matches an existing UniqueId, so the
            // share id is unique among stored dashboards when it is checked.
            do
            {
                uniqueId = StringUtils.RandomString(15);
            } while (_dashboardRepository.Query().Any(an => an.UniqueId == uniqueId));

            var getDB = Get(userProviderKey, id);
            if (getDB != null)
            {
                // Turning on UniqueEnable together with setting the id makes the dashboard
                // reachable through Get(string) if its ShareType is Sharing.
                getDB.UniqueEnable = true;
                getDB.UniqueId = uniqueId;

                _unitOfWork.SaveChanges();
            }

            return uniqueId;
        }

        /// <summary>
        /// Toggles the share link without changing UniqueId, so switching it back on reuses the
        /// same id.
        /// </summary>
        public void SetUnique(int id, string userProviderKey, bool value)
        {
            var getDB = Get(userProviderKey, id);
            if (getDB != null)
            {
                getDB.UniqueEnable = value;
                _unitOfWork.SaveChanges();
            }
        }

        public void SetFavorite(int id, string userProviderKey)
        {
            // Clears the favorite flag on every setting this user has and saves before marking the
            // new one. This keeps at most one favorite per user as far as this method is
            // concerned; for example, favorites on dashboards 2 and 5 followed by SetFavorite(7)
            // leave only 7 marked.
            var items = _dashboardUserSettingRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey).ToList();
            foreach (var item in items)
            {
                item.IsFavorite = false;
                _dashboardUserSettingRepository.Update(item);
            }

            _unitOfWork.SaveChanges();


            // A setting row is created on first use; a later call updates the existing row instead
            // of inserting a duplicate.
            var getDB = _dashboardUserSettingRepository.Query().FirstOrDefault(wh => wh.DashboardId == id && wh.UserProviderKey == userProviderKey);
            if (getDB == null)
            {
                _dashboardUserSettingRepository.Insert(new DashboardUserSetting
                {
                    DashboardId = id,
                    UserProviderKey = userProviderKey,
                    IsFavorite = true
                });
            }
            else
            {
                getDB.IsFavorite = true;
                _dashboardUserSettingRepository.Update(getDB);
            }

            _unitOfWork.SaveChanges();
        }

        public int Clone(int id, string userProviderKey)
        {
            // The source is looked up among the dashboards visible to the caller, so a shared
            // dashboard can be cloned as well as one the caller owns.
            var getDB = AllDashboards(userProviderKey).FirstOrDefault(fr => fr.Id == id);

            // The clone is owned by the caller. The customer and group collections are assigned
            // from the source as they are, while user rows are built new so the source rows stay
            // attached to the source dashboard.
            var newDashboard = new Dashboard
            {
                AllOperators = getDB.AllOperators,
                AllUsers = getDB.AllUsers,
                Color = getDB.Color,
                Customers = getDB.Customers,
                UniqueEnable = getDB.UniqueEnable,
                ShareType = getDB.ShareType,
                RestrictVisibility = getDB.RestrictVisibility,
                OwnerKey = userProviderKey,
                OperatorGroups = getDB.OperatorGroups,
                InternalGroups = getDB.InternalGroups,
                LayoutType = getDB.LayoutType,
                Name = getDB.Name + "(" + Localization.Copy + ")",
                DashboardUsers = getDB.DashboardUsers.Select(sl => new DashboardUser
                {
                    UserProviderKey = sl.UserProviderKey
                }).ToList()
            };

            _dashboardRepository.Insert(newDashboard);
            // This save gives newDashboard its Id, which the settings and items below need for
            // their DashboardId.
            _unitOfWork.SaveChanges();



            // Per-user settings, including favorite flags, are copied so that users keep the same
            // settings on the clone.
            foreach (var item in getDB.DashboardUserSettings)
            {
                _dashboardUserSettingRepository.Insert(new DashboardUserSetting
                {
                    Dashboard = newDashboard,
                    DashboardId = newDashboard.Id,
                    IsFavorite = item.IsFavorite,
                    UserProviderKey = item.UserProviderKey
                });
            }

            // Items are copied with their layout positions and serialized settings, so the clone
            // has the same layout.
            foreach (var item in getDB.DashboardItems)
            {
                _dashboardItemRepository.Insert(new DashboardItem
                {
                    Dashboard = newDashboard,
                    DashboardId = newDashboard.Id,
                    Name = item.Name,
                    PositionInCell = item.PositionInCell,
                    PositionInLayout = item.PositionInLayout,
                    Settings = item.Settings,
                    Type = item.Type
                });
            }


            // One save persists all copied settings and items together.
            _unitOfWork.SaveChanges();



            return newDashboard.Id;

        }

        #region Item

        /// <summary>
        /// Public lookup by share id with no user check: the link must be enabled and the
        /// dashboard's ShareType must be Sharing, otherwise null is returned.
        /// </summary>
        public Dashboard Get(string id)
        {
            return _dashboardRepository.Query().FirstOrDefault(fr => fr.UniqueId == id && fr.UniqueEnable && fr.ShareType == DashboardShareEnum.Sharing);
        }



        /// <summary>
        /// type is cast straight to DashboardItemEnum without a range check. Returns null when the
        /// caller is neither the owner nor an administrator.
        /// </summary>
        public DashboardItem AddItem(int dashboardId, int type, int positionInLayout, int positionInCell, string name, string userProviderKey)
        {
            var dashboard = Get(userProviderKey, dashboardId);

            if (dashboard != null)
            {

                var item = new DashboardItem
                {
                    DashboardId = dashboardId,
                    Type = (DashboardItemEnum)type,
                    Name = name,
                    PositionInLayout = positionInLayout,
                    PositionInCell = positionInCell,
                };

                _dashboardItemRepository.Insert(item);
                _unitOfWork.SaveChanges();

                return item;
            }

            return null;
        }

        /// <summary>
        /// Puts the given items into layout cell positionInLayout and numbers them 0, 1, 2 in list
        /// order. Items the caller may not edit are skipped and do not use up a number; for
        /// example, ids [7, 3, 9] with item 3 not allowed give 7→0 and 9→1.
        /// </summary>
        public void SetPositions(List<int> ids, int positionInLayout, string userProviderKey)
        {
            // GetUser returns null for an empty key, and the ?. check then treats the caller as a
            // non-administrator.
            var getUser = GetUser(userProviderKey);
            int position = 0;
            foreach (var id in ids)
            {
                var itemDB = _dashboardItemRepository.Get(id);
                if (itemDB.Dashboard.OwnerKey != userProviderKey && getUser?.IsAdministrator != true)
                    continue;
                itemDB.PositionInLayout = positionInLayout;
                itemDB.PositionInCell = position;
                // Changes are saved once per item rather than once at the end.
                _unitOfWork.SaveChanges();
                position++;
            }
        }

        public void DeleteItem(int id, string userProviderKey)
        {

            var dashboardItem = _dashboardItemRepository.Get(id);
            var getUser = GetUser(userProviderKey);

            if (dashboardItem != null)
            {
                if (dashboardItem.Dashboard.OwnerKey == userProviderKey || getUser?.IsAdministrator == true)
                {
                    _dashboardItemRepository.Delete(dashboardItem);
                    _unitOfWork.SaveChanges();

                    // After the delete, the remaining items in the same dashboard and layout cell
                    // are renumbered in their current order. For example, positions 0, 1, 2, 3
                    // with 1 deleted become 0, 1, 2, so there are no gaps.
                    var list = _dashboardItemRepository.Query().Where(wh => wh.DashboardId == dashboardItem.DashboardId && wh.PositionInLayout == dashboardItem.PositionInLayout).OrderBy(or => or.PositionInCell).ToList();
                    int position = 0;
                    foreach (var item in list)
                    {
                        item.PositionInCell = position;
                        _dashboardItemRepository.Update(item);
                        position++;
                    }

                    _unitOfWork.SaveChanges();
                }

            }
        }

        /// <summary>
        /// Returns the item with no access check.
        /// </summary>
        public DashboardItem GetItem(int id)
        {
            return _dashboardItemRepository.Get(id);
        }


        /// <summary>
        /// serializedData is stored as it is; nothing here parses or validates it.
        /// </summary>
        public void SaveSettings(int id, string serializedData, string userProviderKey)
        {
            var itemDB = _dashboardItemRepository.Get(id);
            var getUser = GetUser(userProviderKey);

            if (itemDB != null)
            {
                if (itemDB.Dashboard.OwnerKey == userProviderKey || getUser?.IsAdministrator == true)
                {
                    itemDB.Settings = serializedData;
                    _dashboardItemRepository.Update(itemDB);
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns null without calling MembershipR when the key is null or empty.
        /// </summary>
        private static MembershipUserR GetUser(string userProviderKey)
        {
            MembershipUserR getUser = null;
            if (!string.IsNullOrEmpty(userProviderKey))
            {
                getUser = MembershipR.GetUserByUserProviderKey(userProviderKey);
            }

            return getUser;
        }

        /// <summary>
        /// Ranks tags of the requested type by use, then takes the first count rows. Ticket tags
        /// count their tickets, user-and-company tags count customers plus users, and any other
        /// type gives an empty list.
        /// </summary>
        public List<TagRow> TopTagsData(int count, TagTypeEnum source)
        {
            var items = _tagRepository.Query().Where(wh => wh.Type == source);

            switch (source)
            {
                case TagTypeEnum.Ticket:
                    return items.Select(sl => new TagRow { Name = sl.Name, Id = sl.Id, Count = sl.Tickets.Count }).OrderByDescending(o => o.Count).Take(count).ToList();
                case TagTypeEnum.UserAndCompany:
                    return items.Select(sl => new TagRow { Name = sl.Name, Id = sl.Id, Count = sl.Customers.Count + sl.Users.Count }).OrderByDescending(o => o.Count).Take(count).ToList();
                default:
                    return new List<TagRow>();
            }
        }

        /// <summary>
        /// Only items of the selected category are ranked, and folder items are left out; a null
        /// service filter is treated as no filter.
        /// </summary>
        public List<CategoryItemRow> TopCategoryItems(int count, CategorySourceEnum source, int selectedCategoryId, List<int> services)
        {
            if (services == null)
                services = new List<int>();

            var items = _categoryRepository.Query().Where(ca => ca.Id == selectedCategoryId);

            switch (source)
            {
                case CategorySourceEnum.Ticket:
                    // With a service filter, a ticket counts only when its service is in the
                    // filter and the category either has no services or includes that service. For
                    // example, with a filter of [4] and category services [4, 6], only tickets on
                    // service 4 count.
                    if (services.Any())
                    {
                        return items.Where(wh => wh.ForTickets).SelectMany(sl => sl.CategoryItems).Where(wh => !wh.IsFolder)
                            .Select(sl => new CategoryItemRow
                            {
                                Id = sl.Id,
                                Name = sl.Name,
                                Count = sl.Tickets.Count(cn => cn.ServiceId.HasValue && services.Contains(cn.ServiceId.Value) && (!sl.Category.Services.Any() || sl.Category.Services.Any(a => a.Id == cn.ServiceId)))
                            }).OrderByDescending(or => or.Count).Take(count).ToList();
                    }
                    else
                    {
                        // Without a filter, every ticket counts when the category has no services;
                        // otherwise only tickets whose service belongs to the category count.
                        return items.Where(wh => wh.ForTickets).SelectMany(sl => sl.CategoryItems).Where(wh => !wh.IsFolder)
                                               .Select(sl => new CategoryItemRow
                                               {
                                                   Id = sl.Id,
                                                   Name = sl.Name,
                                                   Count = sl.Tickets.Count(cn => !sl.Category.Services.Any() || sl.Category.Services.Any(a => a.Id == cn.ServiceId))
                                               }).OrderByDescending(or => or.Count).Take(count).ToList();
                    }
                // Call statistics rank the category's items by the number of call sessions, and
                // only for categories marked ForCalls.
                case CategorySourceEnum.Call:
                    return items.Where(wh => wh.ForCalls).SelectMany(sl => sl.CategoryItems).Where(wh=>!wh.IsFolder).Select(sl => 
                    new CategoryItemRow { Id = sl.Id, Name = sl.Name, Count = sl.CallSessions.Count }).OrderByDescending(or=>or.Count).Take(count).ToList();
                default:
                    return new List<CategoryItemRow>();
            }

        }

        /// <summary>
        /// Only the dashboard's owner can rename an item here; administrators are not let through
        /// by this check.
        /// </summary>
        public void SaveItemName(int id, string text, string userProviderKey)
        {
            var itemDB = _dashboardItemRepository.Get(id);

            if (itemDB != null && itemDB.Dashboard.OwnerKey == userProviderKey)
            {
                itemDB.Name = text;
                _dashboardItemRepository.Update(itemDB);
                _unitOfWork.SaveChanges();
            }
        }



        #endregion


    }
}
