/*
 * Declares the ticket views and view groups, mostly per user provider key. It covers listing and
 * favorites, inserting, updating, cloning and deleting, rules, ordering, open state, and a ticket
 * count cache keyed by user and view.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IViewService
    {
        IQueryable<View> GetAllAsQueryable();

        List<View> GetAllForUser(string userProviderKey);

        /// <summary>
        /// viewGroupId is optional and defaults to null.
        /// </summary>
        List<View> GetAllVisibleViewsForUserWithCheckFavorite(string userProviderKey, int? viewGroupId = null);

        void InsertItem(View view, string userProviderKey);

        View GetView(int viewId);

        void UpdateItem(View view);

        void UpdateRulesForItem(int ViewId, List<ViewRule> rules);

        void DeleteItem(int ViewId);

        void DeleteRule(int viewRuleId);

        /// <summary>
        /// Takes the view, its new group, its new position and the user together, so a move and a
        /// reorder happen in one call.
        /// </summary>
        void ChangeOrder(int id, int newViewGroupId, int newPosition, string userProviderKey);

        void SaveSettings(int id, string newName, string color, int groupId);

        int GetCountOnlyFavoriteView(string userProviderKey);

        /// <summary>
        /// callSaveChanges defaults to true. RepeatViewGroupOrderForUser has the same flag.
        /// </summary>
        void RepeatOrderForUser(string userProviderKey, int id, bool callSaveChanges = true);

        bool CheckViewForUser(int viewId, string userProviderKey);

        bool ExistUnassignedViews();

        List<View> GetAllUnassignedViews();

        void RemoveDraftView();

        bool ViewIsNotComplete(int viewId);

        /// <summary>
        /// Returns a bool, and like GetAllVisibleViewsForUserWithCheckFavorite takes an optional
        /// viewGroupId.
        /// </summary>
        bool CloneView(int id, string userProviderKey, int? viewGroupId = null);

        IQueryable<View> AllViewsForUser(string userProviderKey);

        IQueryable<View> GetAllFavoriteViewsForUser(string userProviderKey);

        /// <summary>
        /// The cache entry is identified by the user, the allTickets and archive flags and an
        /// optional view id. SaveTicketsCountToCache takes the same key plus the count.
        /// </summary>
        ViewUserTicketsCountCache GetTicketsCountFromCache(string userProviderKey, bool allTickets, bool archive, int? viewId);

        void SaveTicketsCountToCache(string userProviderKey, bool allTickets, bool archive, int? viewId, int ticketsCount);

        void CreateViewGroup(string name, string userProviderKey, string color);

        List<ViewGroupResult> GetAllVisibleViewGroupsForUserWithCheckFavorite(string userProviderKey);

        IQueryable<ViewGroupResult> AllViewGroupsForUser(string userProviderKey, bool justFavorite);

        IQueryable<ViewGroupResult> AllViewGroupsForUserForManage(string userProviderKey);

        ViewGroup GetViewGroup(int id);

        void DeleteViewGroup(int id);

        bool CloneViewGroup(int id, string userProviderKey);

        int GetCountOnlyFavoriteViewGroup(string userProviderKey);

        void RepeatViewGroupOrderForUser(string userProviderKey, int id, bool callSaveChanges = true);

        /// <summary>
        /// This overload takes a ViewGroup entity. The overload below takes the id, name, color and
        /// user instead.
        /// </summary>
        void UpdateViewGroup(ViewGroup viewGroup);

        void ChangeViewGroupFavorite(int id, bool selected, string userProviderKey);

        void ChangeViewFavorite(int id, bool selected, string userProviderKey);

        void ChangeViewGroupOpen(int id, bool open, string userProviderKey);

        void UpdateViewGroup(int id, string name, string color, string userProviderKey);

        void ChangeViewGroupOrder(int id, int newPosition, string userProviderKey);

        /// <summary>
        /// Returns an int, while CreateViewGroup takes the name, user and color and returns
        /// nothing.
        /// </summary>
        int InsertViewGroup(ViewGroup viewGroup, string userProviderKey);

        List<ViewGroupResult> GetAllVisibleViewGroupsForSelect(string userProviderKey);
    }
}
