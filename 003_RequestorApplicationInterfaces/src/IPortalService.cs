/*
 * Declares the portal contract: portals, their spaces and space items, portal categories, and
 * portal items with images, favourites and click counts. Portals, categories and items are created
 * and saved through scalar parameter lists instead of entities, so adding a field means changing
 * every implementation and caller of those methods. Items, portals and space items are ordered by
 * passing id lists to the Sort methods and SetItemsPosition, while categories move one step at a
 * time through ChangeCategoryPosition. Reads that depend on the viewer take a user provider key,
 * and some also take an isOperator flag.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IPortalService
    {
        /// <summary>
        /// Returns an int, unlike CreateCategory and AddPortalItem, which return nothing.
        /// </summary>
        int InsertPortal(string name, string description, string color, List<LanguageEnum> languages);
        IQueryable<Portal> PortalsQueryable();
        Portal GetPortal(int id);
        PortalAdminResult GetPortalWithICollections(int id);
        PortalResult GetPortalResult(int id, string userProviderKey);
        PortalSpace CreateDefaultSpace(int id);
        void DeleteSpace(int id);
        PortalSpaceHtmlItem CreateDefaultSpaceHtmlItem(int id);
        PortalSpacePortalItem CreateDefaultSpacePortalItem(int id);
        PortalSpaceSearchboxItem CreateDefaultSpaceSearchboxItem(int id);
        void SetItemsPosition(List<int> ids);
        void UpdateHtmlItemValue(int id, string value);

        List<PortalCategory> GetCategories(int portalId);

        void CreateCategory(string name, string color, int parentId, int portalId);

        void UpdateCategory(int id, string name, string color, int parentId);

        PortalCategory GetCategory(int id);

        PortalCategoryResult GetCategoryResult(int id, string userProviderKey);

        void DeleteCategory(int id);

        void ChangeCategoryPosition(int id, bool up);

        PortalItem GetPortalItem(int id);

        /// <summary>
        /// Every filter after portalId is optional and defaults to null, so
        /// GetPortalItems(portalId) alone is a valid call.
        /// </summary>
        List<PortalItemWithoutImage> GetPortalItems(int portalId, string name = null, TicketTypeEnum? ticketType = null, int? serviceId = null, int? categoryId = null);

        void AddPortalItem(string name, string description, TicketTypeEnum ticketType, int serviceId, int portalId, string color, List<int> portalCategoriesIds, List<int> ticketCategoryItemsIds, string fontIcon, Image image, ImageFormat imageFormat);

        void DeletePortalItem(int id);

        /// <summary>
        /// Unlike AddPortalItem, takes the item id in place of portalId and adds a deleteIcon flag.
        /// </summary>
        void SavePortalItem(int id, string name, string description, TicketTypeEnum ticketType, int serviceId, string color, List<int> portalCategoriesIds, List<int> ticketCategoryItemsIds, bool deleteIcon, string fontIcon, Image image, ImageFormat imageFormat);

        void DeletePortal(int id);

        void SortPortalItems(List<int> sortedIds, int categoryId);

        void EditPortalGeneral(int id, string name, string description, string color, List<LanguageEnum> languages);

        void SortPortals(List<int> sortedIds);

        void DisableOrEnablePortal(int id, bool enable);

        void SetDefaultPortal(int portalId);

        List<PortalResultCategory> GetSubCategories(int parentId);

        PortalItem GetPortalItemForUser(int id, string userProviderKey);

        void SetPortalItemFavorite(int portalItemId, string userProviderKey, bool favorite);

        void DeleteSpaceItem(int id);

        /// <summary>
        /// Returns raw bytes and reports their ImageFormat through the out parameter; callers need
        /// both to use the bytes.
        /// </summary>
        byte[] GetPhoto(int id, out ImageFormat imageFormat);

        void IncreaseClickCounter(int portalItemId, string userProviderKey);

        PortalHomeItemsResult GetPortalHomeItems(int portalId, string userProviderKey);

        /// <summary>
        /// Default status is toggled by a pair of methods, whereas DisableOrEnablePortal uses a
        /// single method with a bool.
        /// </summary>
        void SetCategoryAsDefault(int id);
        void UnsetCategoryAsDefault(int id);

        IQueryable<PortalCategory> PortalCategoriesQuery(int portalId);

        IQueryable<PortalItem> PortalItemsUserCanSeeQuery(int portalId, string userProviderKey, bool isOperator);

        void ImportSettingsFromConfigXml(string title, string subtitle, string rightBoxCustomText);

        List<PortalItemWithFavorite> PortalItemsWithoutCategory(int id, string userProviderKey, bool isOperator);

        bool IsAnyPortalAvailable();
    }
}
