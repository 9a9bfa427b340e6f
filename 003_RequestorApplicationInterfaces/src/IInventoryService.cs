/*
 * Declares the inventory contract: categories, fields, configuration items with their field items,
 * attachments and relationships, locations, impacts, vendors, products and category photos. Many
 * groups pair a List-returning read with an IQueryable one, so callers can either take a finished
 * list or compose further query operators before enumerating. Link removal is addressed by ids
 * rather than entities: a category–field pair, a relationship id triple and a product–vendor pair.
 * Edits of fields, items, locations, vendors and products take whole entities. Only DeleteCategory
 * and the DeleteConfigurationItem overloads hand an OperationMessage back to the caller.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IInventoryService
    {
        List<InventoryCategory> GetInventoryCategories();
        List<InventoryCategory> GetRootCategories();
        IQueryable<InventoryCategory> GetInventoryCategoriesAsIQueryable();
        void InsertCategory(InventoryCategory category);
        void UpdateCategory(InventoryCategory category);
        InventoryCategory Get(int id);

        List<InventoryField> GetInventoryFields();
        IQueryable<InventoryField> GetInventoryFieldsAsIQueryable();

        InventoryField GetInventoryField(int id);
        void DeleteField(int id);
        /// <summary>
        /// Removes one category–field link, identified by the pair of ids rather than by a link
        /// entity.
        /// </summary>
        void DeleteRelation(int InventoryCategoryId, int InventoryFieldId);
        void DeleteRelationship(int idForm, int idTo, int idRelation);
        void AddField(InventoryField insert);
        void EditField(InventoryField update);
        void DeleteFieldItem(int id);
        
        void AddConfigurationItem(ConfigurationItem insert);
        IQueryable<ConfigurationItem> GetConfigurationItemsAsIQueryable();
        List<ConfigurationItem> GetConfigurationItems(int category);
        /// <summary>
        /// Gives only the count for a category, for callers that need the number without loading
        /// the list from GetConfigurationItems.
        /// </summary>
        int GetConfigurationItemsCount(int category);
        /// <summary>
        /// Unlike GetConfigurationItems, returns an IQueryable for the category, so further
        /// filtering or paging can be composed by the caller.
        /// </summary>
        IQueryable<ConfigurationItem> GetConfigurationItemsWithOutChildren(int category);
        ConfigurationItem GetConfigurationItem(int id);
        void EditConfigurationItem(ConfigurationItem update);
        void DeleteConfigurationItemFieldItem(ConfigurationItemFieldItem deleteItem);
        void DeleteConfigurationItemField(ConfigurationItemField deleteItem);
        /// <summary>
        /// Both overloads return an OperationMessage, as DeleteCategory does. The other deletes in
        /// this contract return nothing.
        /// </summary>
        OperationMessage DeleteConfigurationItem(ConfigurationItem deleteItem);
        OperationMessage DeleteConfigurationItem(int id);
        ConfigurationItemAttachment GetAttachment(int id);

        void DeleteAttachment(int id);

        /// <summary>
        /// Unlike InsertCategory, which returns nothing, this hands an int back to the caller.
        /// </summary>
        int InsertCategoryAndCheckExist(InventoryCategory category);

        void DeleteItem(int id);

        List<ConfigurationItemRelationshipType> GetRelationshipType();
        void InsertConfigurationItemRelationshipType(ConfigurationItemRelationshipType item);
        void EditConfigurationItemRelationshipType(ConfigurationItemRelationshipType item);
        void DeleteConfigurationItemRelationshipType(int id);
        ConfigurationItemRelationshipType GetRelationshipType(int id);
        /// <summary>
        /// Takes ids only, never entities, plus a bool relationshipInversion flag alongside the
        /// three ids.
        /// </summary>
        void AddRelationship(int id, int toId, int relationshipId, bool relationshipInversion);

        void AddLocation(InventoryLocation insert);
        List<InventoryLocation> GetRootLocation();
        void DeleteLocation(int id);
        InventoryLocation GetLocation(int id);
        void UpdateLocation(InventoryLocation update);
        List<InventoryImpact> GetAllImapcts();
        void DeleteImpact(int id);
        InventoryImpact GetImpact(int id);
        void UpdateImpact(InventoryImpact update);
        void AddImpact(InventoryImpact insert);
        /// <summary>
        /// Repositions by index; the moveDown flag selects the direction.
        /// </summary>
        void FilterMove(int index, bool moveDown);

        List<InventoryImpact> GetImpacts();
        /// <summary>
        /// Counts by a string user key rather than by an int id.
        /// </summary>
        int CountConfirgurationItemForUser(string userKey);

        List<InventoryLocation> GetLocations();
        List<ConfigurationItem> SearchConfigurationItems(int categoryId, string text);
        /// <summary>
        /// Takes one category id but returns a list of categories, so the result can hold more than
        /// the requested category.
        /// </summary>
        List<InventoryCategory> GetFieldsForCategoryAndHerParentCategory(int categoryId);


        IQueryable<InventoryVendor> GetVendors();
        InventoryVendor GetVendor(int id);
        void AddVendor(InventoryVendor insert);
        void UpdateVendor(InventoryVendor update);

        void DeleteVendor(int delete);

        IQueryable<InventoryProduct> GetProducts();
        InventoryProduct GetProduct(int id);
        List<InventoryProduct> GetProductsForCategory(int categoryId);
        void AddProduct(InventoryProduct insert);
        void UpdateProduct(InventoryProduct update);
        void DeleteProduct(int delete);

        /// <summary>
        /// The product–vendor link is addressed by productId and vendorId; delete uses the same
        /// pair, while insert and update take the link entity.
        /// </summary>
        InventoryProductAndVendorRelationship GetProductAndVendorRelationship(int productId, int vendorId);

        void DeleteProductAndVendorRelationship(int productId, int vendorId);
        void InsertProductAndVendorRelationship(InventoryProductAndVendorRelationship insert);
        void UpdateProductAndVendorRelationship(InventoryProductAndVendorRelationship update);

        OperationMessage DeleteCategory(int id);

        /// <summary>
        /// Takes a System.Drawing Image with its ImageFormat; GetPhoto hands back bytes plus an
        /// ImageFormat out value, and a caller needs both to interpret those bytes.
        /// </summary>
        void UploadImageToCategory(int id, Image thumbnail, ImageFormat imageFormat);

        byte[] GetPhoto(int id, out ImageFormat imageFormat);

        void DeletePhoto(int id);

        /// <summary>
        /// Returns Audit records for one configuration item as an IQueryable.
        /// </summary>
        IQueryable<Audit> AuditsForConfigurationItem(int id);
    }
}
