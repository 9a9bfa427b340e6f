/*
 * Declares dashboards and their items. Dashboards are listed per user or for an administrator, and
 * created with lists of customers, internal groups, operator groups and users. They can also be
 * updated, deleted, cloned and marked favorite or unique. Items are added with a layout position
 * and a position in a cell, renamed, and given serialized settings. TopTagsData and
 * TopCategoryItems return rows for the top count by source.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Interfaces
{
    public interface IDashboardService
    {
        IQueryable<Dashboard> AllDashboards(string userProviderKey);
        IQueryable<Dashboard> AllDashboardsForAdmin(string userProviderKey);

        int Create(Dashboard dashboard, List<int> customers, List<int> internalGroups, List<int> operatorGroups, List<string> users);
        void Update(string userProviderKey, Dashboard dashboard, List<int> customers, List<int> internalGroups, List<int> operatorGroups, List<string> users);
        void Delete(int id, string userProviderKey);
        Dashboard Get(string userProviderKey, int id);
        /// <summary>
        /// SaveUniqueId takes an int and returns a string. The Get overload that takes a string id
        /// has no user key, unlike Get with a user key and int id.
        /// </summary>
        string SaveUniqueId(int value, string userProviderKey);
        void SetUnique(int id, string userProviderKey, bool value);
        void SetFavorite(int id, string userProviderKey);
        int Clone(int id, string userProviderKey);
        Dashboard GetIncludeSharedDashboard(string userProviderKey, int id);
        Dashboard Get(string id);
        DashboardItem AddItem(int dashboardId, int type, int positionInLayout, int positionInCell, string name, string userProviderKey);
        /// <summary>
        /// The order of the ids gives the item positions within one layout cell. Only items of the
        /// user's own dashboards are moved, or any for an administrator.
        /// </summary>
        void SetPositions(List<int> ids, int positionInLayout, string userProviderKey);
        void DeleteItem(int id, string userProviderKey);
        DashboardItem GetItem(int id);
        void SaveSettings(int id, string serializedData, string userProviderKey);
        List<TagRow> TopTagsData(int count, TagTypeEnum source);
        void SaveItemName(int id, string text, string userProviderKey);
        List<CategoryItemRow> TopCategoryItems(int count, Requestor.Domain.Enumerations.CategorySourceEnum source, int selectedCategoryId, List<int> services);
    }
}
