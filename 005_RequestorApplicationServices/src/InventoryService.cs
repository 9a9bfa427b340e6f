using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Services
{
    /// <summary>
    /// This service covers inventory categories and their fields, configuration items and their
    /// relationships, locations, impacts, vendors, products, category photos and audits. Methods
    /// that call SaveChanges commit on their own. The others only stage changes in the shared unit
    /// of work, so the caller must save.
    /// </summary>
    public class InventoryService : IInventoryService
    {
        //unit og works
        private IUnitOfWork _unitOfWork;
        //repositores for inventory fields
        private IInventoryCategoryRepository _inventoryCategoryRepository;
        private IInventoryFieldRepository _inventoryFieldRepository;
        private IInventoryFieldItemRepository _inventoryFielditemRepository;
        private IInventoryCategoryRelationInventoryFieldRepository _inventoryCategoryRealtionInventoryFieldRepository;
        //reposities for configurationitems
        private IConfigurationItemRepository _configurationItemRepository;
        private IConfigurationItemFieldRepository _configurationItemFieldRepository;
        private IConfigurationItemFieldItemRepository _configurationItemFieldItemRepository;
        private IConfigurationItemAttachmentRepository _configurationItemAttachmentRepository;
        //repository for relationships 
        private IConfigurationItemRelationshipTypeRepository _configurationItemRelationshipTypeRepository;
        private IConfigurationItemRelationshipRepository _configurationItemRelationshipRepository;
        //reposity for lcations
        private IInventoryLocationRepository _inventoryLocationRepository;
        //reposotory impact
        private IInventoryImpactRepository _inventoryImpactRepository;
        //repository user
        private IConfigurationItemUserRepository _configurationItemUserRepository;
        //repository technical support
        private IConfigurationItemTechnicalSupportRepository _configurationTechnicalSupportRepository;
        //reposity for vendor
        private IInventoryVendorRepository _vendorRepsitory;
        //repository for product
        private IInventoryProductRepository _inventoryProductRepository;
        //reposity for vendor and product relationship
        private IInventoryProductAndVendorRelationshipRepository _inventoryProductAndVendorRelationshipRepository;
        //reposity for audit
        private IAuditRepository _auditRepository;

        /// <summary>
        /// constructor for IoC DI
        /// </summary>
        /// <param name="inventoryCategoryRepository"></param>
        /// <param name="inventoryFieldItemRepository"></param>
        /// <param name="inventoryFieldRepository"></param>
        /// <param name="inventoryCategoryRealtionInventoryFieldRepository"></param>
        /// <param name="configurationItemFieldItemRepository"></param>
        /// <param name="configurationItemFieldRepository"></param>
        /// <param name="configurationItemRepository"></param>
        /// <param name="configurationItemAttachmentRepository"></param>
        /// <param name="configurationItemRelationshipTypeRepository"></param>
        /// <param name="unitOfWork"></param>
        /// <param name="inventoryLocationRepository"></param>
        /// <param name="inventoryImpactRepository"></param>
        /// <param name="configurationItemRelationshipRepository"></param>
        /// <param name="configurationTechnicalSupportRepository"></param>
        /// <param name="configurationItemUserRepository"></param>
        /// <param name="vendorRepository"></param>
        /// <param name="inventoryProductRepository"></param>
        /// <param name="inventoryProductAndVendorRelationshipRepository"></param>
        /// <param name="auditRepository"></param>
        public InventoryService(IInventoryCategoryRepository inventoryCategoryRepository,
            IInventoryFieldItemRepository inventoryFieldItemRepository,
            IInventoryFieldRepository inventoryFieldRepository,
            IInventoryCategoryRelationInventoryFieldRepository inventoryCategoryRealtionInventoryFieldRepository,
            IConfigurationItemFieldItemRepository configurationItemFieldItemRepository,
            IConfigurationItemFieldRepository configurationItemFieldRepository,
            IConfigurationItemRepository configurationItemRepository,
            IConfigurationItemAttachmentRepository configurationItemAttachmentRepository,
            IConfigurationItemRelationshipTypeRepository configurationItemRelationshipTypeRepository,
            IUnitOfWork unitOfWork,
            IInventoryLocationRepository inventoryLocationRepository,
            IInventoryImpactRepository inventoryImpactRepository,
            IConfigurationItemRelationshipRepository configurationItemRelationshipRepository,
            IConfigurationItemTechnicalSupportRepository configurationTechnicalSupportRepository,
            IConfigurationItemUserRepository configurationItemUserRepository,
            IInventoryVendorRepository vendorRepository,
            IInventoryProductRepository inventoryProductRepository,
            IInventoryProductAndVendorRelationshipRepository inventoryProductAndVendorRelationshipRepository,
            IAuditRepository auditRepository)
        {
            _configurationItemRelationshipRepository = configurationItemRelationshipRepository;
            _inventoryImpactRepository = inventoryImpactRepository;
            _inventoryLocationRepository = inventoryLocationRepository;
            _configurationItemAttachmentRepository = configurationItemAttachmentRepository;
            _inventoryCategoryRepository = inventoryCategoryRepository;
            _inventoryFielditemRepository = inventoryFieldItemRepository;
            _inventoryFieldRepository = inventoryFieldRepository;
            _inventoryCategoryRealtionInventoryFieldRepository = inventoryCategoryRealtionInventoryFieldRepository;
            _configurationItemRepository = configurationItemRepository;
            _configurationItemFieldRepository = configurationItemFieldRepository;
            _configurationItemFieldItemRepository = configurationItemFieldItemRepository;
            _configurationItemRelationshipTypeRepository = configurationItemRelationshipTypeRepository;
            _unitOfWork = unitOfWork;
            _configurationItemUserRepository = configurationItemUserRepository;
            _configurationTechnicalSupportRepository = configurationTechnicalSupportRepository;
            _vendorRepsitory = vendorRepository;
            _inventoryProductRepository = inventoryProductRepository;
            _inventoryProductAndVendorRelationshipRepository = inventoryProductAndVendorRelationshipRepository;
            _auditRepository = auditRepository;
        }

        /// <summary>
        /// get all inventory fields
        /// </summary>
        /// <returns></returns>
        public List<InventoryField> GetInventoryFields()
        {
            // Only fields marked Shared are returned; fields that are not shared are left out.
            return _inventoryFieldRepository.Query().Where(fr=>fr.Shared).ToList();
        }

        public IQueryable<InventoryField> GetInventoryFieldsAsIQueryable()
        {
            // The same Shared filter as GetInventoryFields, left as a query so callers can compose
            // and page it before it runs.
            return _inventoryFieldRepository.Query().Where(fr => fr.Shared);
        }

        /// <summary>
        /// delete field
        /// </summary>
        /// <param name="id"></param>
        public void DeleteField(int id)
        {
            var field = _inventoryFieldRepository.Get(id);
            // The items' values of the field go with it, their chosen items first.
            field.ConfigurationItems.ToList().ForEach(DeleteConfigurationItemField);
            _inventoryFieldRepository.Delete(field);
        }

        /// <summary>
        /// get categories
        /// </summary>
        /// <returns></returns>
        public List<InventoryCategory> GetInventoryCategories()
        {
            return _inventoryCategoryRepository.GetAll();
        }

        public IQueryable<InventoryCategory> GetInventoryCategoriesAsIQueryable()
        {
            return _inventoryCategoryRepository.Query();
        }

        /// <summary>
        /// insert category
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public int InsertCategoryAndCheckExist(InventoryCategory category)
        {
            // The return value tells the caller which case happened. It is 0 when a new category
            // was inserted, which is not yet saved, so it has no id yet. Otherwise it is the id of
            // the existing category with the same CategoryType. Only CategoryType is compared; the
            // name plays no part.
            if (_inventoryCategoryRepository.Query().FirstOrDefault(fr => fr.CategoryType == category.CategoryType) == null)
            {
                // Nothing is saved here; the insert becomes permanent only when the caller saves
                // through the unit of work.
                _inventoryCategoryRepository.Insert(category);
                return 0;
            }
            else
            return _inventoryCategoryRepository.Query().FirstOrDefault(fr => fr.CategoryType == category.CategoryType).Id;
        }

        /// <summary>
        /// insert category
        /// </summary>
        /// <param name="category"></param>
        public void InsertCategory(InventoryCategory category)
        {
            // Not saved here; the caller commits through the unit of work.
            _inventoryCategoryRepository.Insert(category);
        }

        /// <summary>
        /// get category
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InventoryCategory Get(int id)
        {
           return _inventoryCategoryRepository.Get(id);
        }

        /// <summary>
        /// update category
        /// </summary>
        /// <param name="category"></param>
        public void UpdateCategory(InventoryCategory category)
        {
            _inventoryCategoryRepository.Update(category);
        }

        /// <summary>
        /// get root categories
        /// </summary>
        /// <returns></returns>
        public List<InventoryCategory> GetRootCategories()
        {
            // Root categories are those with no parent, ordered by name.
            var query = _inventoryCategoryRepository.Query().Where(c => c.ParentId == null).OrderBy(c => c.Name);
            return query.ToList();
        }

        /// <summary>
        /// add new field
        /// </summary>
        /// <param name="insert"></param>
        [Obsolete]
        public void AddField(InventoryField insert)
        {
            _inventoryFieldRepository.Insert(insert);
        }

        /// <summary>
        /// update field
        /// </summary>
        /// <param name="update"></param>
        [Obsolete]
        public void EditField(InventoryField update)
        {
            _inventoryFieldRepository.Update(update);
        }

        /// <summary>
        /// get field
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InventoryField GetInventoryField(int id)
        {
            return _inventoryFieldRepository.Get(id);
        }

        /// <summary>
        /// delete field item
        /// </summary>
        /// <param name="id"></param>
        [Obsolete]
        public void DeleteFieldItem(int id)
        {
            _inventoryFielditemRepository.Delete(_inventoryFielditemRepository.Get(id));
        }

        /// <summary>
        /// delete relation
        /// </summary>
        /// <param name="InventoryCategoryId"></param>
        /// <param name="InventoryFieldId"></param>
        public void DeleteRelation(int InventoryCategoryId, int InventoryFieldId)
        { 
            // The link is looked up by the category and field pair. Nothing is saved here, so the
            // caller must call SaveChanges.
            _inventoryCategoryRealtionInventoryFieldRepository.Delete(_inventoryCategoryRealtionInventoryFieldRepository.Query().FirstOrDefault(fr => fr.InventoryCategoryId == InventoryCategoryId && fr.InventoryFieldId == InventoryFieldId));
        }

        /// <summary>
        /// add item
        /// </summary>
        /// <param name="insert"></param>
        public void AddConfigurationItem(ConfigurationItem insert)
        {
            // Not saved here; the caller commits through the unit of work.
            _configurationItemRepository.Insert(insert);
        }


        /// <summary>
        /// get count of configuration items
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public int GetConfigurationItemsCount(int category)
        {
            // -1 means no category filter: every configuration item is counted.
            if (category == -1)
            {
                return _configurationItemRepository.Query().Count();
            }
            return _configurationItemRepository.Query().Where(ci => ci.CategoryId == category).Count();
        }

        /// <summary>
        /// get config items
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public IQueryable<ConfigurationItem> GetConfigurationItemsWithOutChildren(int category)
        {
            // -1 returns all items. Any other id matches only that exact category; child
            // categories are not included, unlike GetConfigurationItems.
            if (category == -1)
            {
                return _configurationItemRepository.Query();
            }
            else
                return _configurationItemRepository.Query().Where(ci => ci.CategoryId == category);
        }
        /// <summary>
        /// get configuration items
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public List<ConfigurationItem> GetConfigurationItems(int category)
        {
            // -1 loads every item. Any other id also collects the items of all descendant
            // categories.
            if (category == -1)
            {
                return _configurationItemRepository.GetAll();
            }
            else
            {
                InventoryCategory selectedCategory = _inventoryCategoryRepository.Get(category);
                var configurationItems = new List<ConfigurationItem>();
                FillConfigurationItems(selectedCategory, ref configurationItems);
                return configurationItems;
            }
        }

        /// <summary>
        /// fill configuration items for selected category and children
        /// </summary>
        /// <param name="selectedCategory"></param>
        /// <param name="configurationItems"></param>
        private void FillConfigurationItems(InventoryCategory selectedCategory, ref List<ConfigurationItem> configurationItems)
        {
            // Descendants are visited depth first, so the items of the child categories come
            // before the selected category's own items in the list. Each category costs one query.
            if(selectedCategory.Children != null && selectedCategory.Children.Count > 0)
            {
                foreach (var item in selectedCategory.Children)
                {
                    FillConfigurationItems(item, ref configurationItems);
                }
            }
            configurationItems.AddRange(_configurationItemRepository.Query().Where(ci => ci.CategoryId == selectedCategory.Id).ToList());
        }
    

        /// <summary>
        /// get configuration item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ConfigurationItem GetConfigurationItem(int id)
        {
            return  _configurationItemRepository.Get(id);
        }

        /// <summary>
        /// edit configuration item
        /// </summary>
        /// <param name="update"></param>
        public void EditConfigurationItem(ConfigurationItem update)
        {
           _configurationItemRepository.Update(update);
        }

        /// <summary>
        /// delete configuration item field item
        /// </summary>
        /// <param name="deleteItem"></param>
        public void DeleteConfigurationItemFieldItem(ConfigurationItemFieldItem deleteItem)
        {
            _configurationItemFieldItemRepository.Delete(deleteItem);
        }

        /// <summary>
        /// delete configuration item field
        /// </summary>
        /// <param name="deleteItem"></param>
        public void DeleteConfigurationItemField(ConfigurationItemField deleteItem)
        {
            List<ConfigurationItemFieldItem> fieldItems = deleteItem.FieldItems.ToList();
            // Same pattern one level down: the field items are copied and removed from the end,
            // then the field itself is removed, so no field item is left pointing at a deleted
            // field.
            for (var i = fieldItems.Count - 1; i >= 0; i -= 1)
            {
                DeleteConfigurationItemFieldItem(fieldItems[i]);
            }

            _configurationItemFieldRepository.Delete(deleteItem);
        }

        /// <summary>
        /// delete configuration item
        /// </summary>
        /// <param name="deleteItem"></param>
        /// <returns></returns>
        public OperationMessage DeleteConfigurationItem(ConfigurationItem deleteItem)
        {
            List<ConfigurationItemField> fields = deleteItem.Fields.ToList();
            // The fields are copied with ToList and walked from the end, because deleting a field
            // can change the item's Fields collection. Enumerating that collection directly while
            // deleting would fail. An item with no fields skips the loop.
            for (var i = fields.Count - 1; i >= 0; i -= 1)
            {
                DeleteConfigurationItemField(fields[i]);
            }
            // Audit links are cleared before the approval check, so they no longer hold the item
            // when it is removed. Like the field deletions above, this is staged in the context
            // and only reaches the database when a later SaveChanges runs; this method never
            // saves.
            deleteItem.Audits.Clear();
            // Its relationships and its departments' and work positions' links go with it.
            deleteItem.ConfigurationItemRelationships.Concat(deleteItem.ConfigurationItemRelationships1).ToList().ForEach(_configurationItemRelationshipRepository.Delete);
            deleteItem.Departments.Clear();
            deleteItem.WorkPositions.Clear();
            // An item that still has approvals is refused with an error message and is not removed
            // from the repository. The message lists every approval name, comma separated.
            if (deleteItem.Approvals.Any())
            {
                return new OperationMessage("Položka není možné smazat existuje naní schvalování:"+ string.Join(", ", deleteItem.Approvals.Select(sl => sl.Name)), Domain.Model.OperationMessages.MessageType.Error);
            }
            _configurationItemRepository.Delete(deleteItem);
            return new OperationMessage("Položka "+ deleteItem.Name +" byla smazána.",Domain.Model.OperationMessages.MessageType.Success);
        }

        /// <summary>
        /// delete configuration item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationMessage DeleteConfigurationItem(int id)
        {
            var deleteItem = _configurationItemRepository.Get(id);
            // The item is loaded by id, then the same cascade and approval check apply as for an
            // entity passed in directly.
            return DeleteConfigurationItem(deleteItem);   
        }

        /// <summary>
        /// get attachment
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ConfigurationItemAttachment GetAttachment(int id)
        {
            return _configurationItemAttachmentRepository.Get(id);
        }

        /// <summary>
        /// delete attachment
        /// </summary>
        /// <param name="id"></param>
        public void DeleteAttachment(int id)
        {
            _configurationItemAttachmentRepository.Delete(_configurationItemAttachmentRepository.Get(id));
        }

        /// <summary>
        /// delete item
        /// </summary>
        /// <param name="id"></param>
        [Obsolete]
        public void DeleteItem(int id)
        {
            _inventoryFielditemRepository.Delete(id);
        }

        /// <summary>
        /// get all relationship types
        /// </summary>
        /// <returns></returns>
        public List<ConfigurationItemRelationshipType> GetRelationshipType()
        {
            return _configurationItemRelationshipTypeRepository.GetAll();
        }

        /// <summary>
        /// get relation type
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ConfigurationItemRelationshipType GetRelationshipType(int id)
        {
            return _configurationItemRelationshipTypeRepository.Get(id);
        }

        /// <summary>
        /// insert new relationship type
        /// </summary>
        /// <param name="item"></param>
        public void InsertConfigurationItemRelationshipType(ConfigurationItemRelationshipType item)
        {
            // Every relationship type inserted through this method is stored as Manual, whatever
            // Type the caller set.
            item.Type = ConfigurationItemRelationEnum.Manual;
            _configurationItemRelationshipTypeRepository.Insert(item);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// edit relationship type
        /// </summary>
        /// <param name="item"></param>
        public void EditConfigurationItemRelationshipType(ConfigurationItemRelationshipType item)
        {
            _configurationItemRelationshipTypeRepository.Update(item);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// deletefe relationship type
        /// </summary>
        /// <param name="id"></param>
        public void DeleteConfigurationItemRelationshipType(int id)
        {
            _configurationItemRelationshipTypeRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// add relationship
        /// </summary>
        /// <param name="id"></param>
        /// <param name="toId"></param>
        /// <param name="relationshipId"></param>
        /// <param name="relationshipInversion"></param>
        public void AddRelationship(int id, int toId,int relationshipId, bool relationshipInversion)
        {
            var configItem = _configurationItemRepository.Get(id);
            if(relationshipInversion)
            {
                // With inversion set, the loaded item is the "from" end and toId is the target.
                // The new row goes through ConfigurationItemRelationships, so EF fills
                // ConfigurationItemFromId from the owner.
                configItem.ConfigurationItemRelationships.Add(new ConfigurationItemRelationship() { RelationshipTypeId =  relationshipId, ConfigurationItemToId = toId });
            }
            else
            {
                // Without inversion the roles swap: toId becomes the "from" end, and the loaded
                // item is the "to" end through ConfigurationItemRelationships1.
                configItem.ConfigurationItemRelationships1.Add(new ConfigurationItemRelationship() { RelationshipTypeId = relationshipId, ConfigurationItemFromId = toId });
            }
            _unitOfWork.SaveChanges();
        }

        #region Locations

        /// <summary>
        /// get location
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InventoryLocation GetLocation(int id)
        {
            return _inventoryLocationRepository.Get(id);
        }

        /// <summary>
        /// add loaction
        /// </summary>
        /// <param name="insert"></param>
        public void AddLocation(InventoryLocation insert)
        {
            _inventoryLocationRepository.Insert(insert);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// get root locations
        /// </summary>
        /// <returns></returns>
        public List<InventoryLocation> GetRootLocation()
        {
            // Root locations are those with no ParentId.
            return _inventoryLocationRepository.Query().Where(lc => lc.ParentId == null).ToList();
        }

        /// <summary>
        /// delete location
        /// </summary>
        /// <param name="id"></param>
        public void DeleteLocation(int id)
        {
            _inventoryLocationRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// update location
        /// </summary>
        /// <param name="update"></param>
        public void UpdateLocation(InventoryLocation update)
        {
            _inventoryLocationRepository.Update(update);
            _unitOfWork.SaveChanges();
        }
        #endregion Locations



        #region Impacts

        /// <summary>
        /// get all impacts
        /// </summary>
        /// <returns></returns>
        public List<InventoryImpact> GetAllImapcts()
        {
            return _inventoryImpactRepository.GetAll();
        }

        /// <summary>
        /// delete impact
        /// </summary>
        /// <param name="id"></param>
        public void DeleteImpact(int id)
        {
            _inventoryImpactRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// get impact
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InventoryImpact GetImpact(int id)
        {
            return _inventoryImpactRepository.Get(id);
        }

        /// <summary>
        /// update impact
        /// </summary>
        /// <param name="update"></param>
        public void UpdateImpact(InventoryImpact update)
        {
            _inventoryImpactRepository.Update(update);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// add impact
        /// </summary>
        /// <param name="insert"></param>
        public void AddImpact(InventoryImpact insert)
        {
            _inventoryImpactRepository.Insert(insert);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// move impacts  | if movedown false up
        /// </summary>
        /// <param name="index"></param>
        /// <param name="moveDown"></param>
        public void FilterMove(int index, bool moveDown)
        {
            // This swaps two neighbouring positions. For example, index 3 with moveDown gives
            // moveIndex 4: the impact at 3 moves to 4 and the one at 4 moves to 3. First throws
            // when no impact holds either position, for example when moving up from the top
            // position. Both changes are saved in one call.
            var moveIndex = moveDown ? index + 1 : index - 1;
            var first = _inventoryImpactRepository.Query().First(x => x.Position == index);
            var second = _inventoryImpactRepository.Query().First(x => x.Position == moveIndex);
            first.Position = moveIndex;
            second.Position = index;
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// get impacts
        /// </summary>
        /// <returns></returns>
        public List<InventoryImpact> GetImpacts()
        {
            return _inventoryImpactRepository.GetAll();
        }
        #endregion Impacts

        /// <summary>
        /// delete relationship
        /// </summary>
        /// <param name="idForm"></param>
        /// <param name="idTo"></param>
        /// <param name="idRelation"></param>
        public void DeleteRelationship(int idForm, int idTo, int idRelation)
        {
            // The relationship is matched on all three keys: source, target and relationship type.
            // The same pair of items can therefore be linked by several types, and only the given
            // one is removed.
            var jj = _configurationItemRelationshipRepository.Query().FirstOrDefault(fr => fr.ConfigurationItemFromId == idForm && fr.ConfigurationItemToId == idTo && fr.RelationshipTypeId == idRelation);
            _configurationItemRelationshipRepository.Delete(jj);
            _unitOfWork.SaveChanges();
        }
        
        /// <summary>
        /// count configuration items for user
        /// </summary>
        /// <param name="userKey"></param>
        /// <returns></returns>
        public int CountConfirgurationItemForUser(string userKey)
        {
            var count = 0;
            // An item counts once for the user, whether the user is linked as its user, as its
            // technical support, or both. For example, the user of item 5 who is also support for
            // items 5 and 7 gives a count of 2.
            var configurationItems = _configurationItemUserRepository.Query().Where(cn => cn.UserKey == userKey).Select(sl =>
                new GroupInventory()
                {
                    ConfigurationItemId = sl.ConfigurationItemId,
                    Key = sl.UserKey
                }).ToList();
            configurationItems.AddRange
                (_configurationTechnicalSupportRepository.Query().Where(cn => cn.UserKey == userKey).Select(sl =>
                    new GroupInventory()
                    {
                        ConfigurationItemId = sl.ConfigurationItemId,
                        Key = sl.UserKey
                    }).ToList()
                );
            // Grouping by item id removes the duplicates that come from the two lists being
            // appended together.
            count =  configurationItems.GroupBy(gr=>gr.ConfigurationItemId).Count();
            return count;
        }

        /// <summary>
        /// This is a projection used only to merge user and technical-support links into one list
        /// before grouping.
        /// </summary>
        internal class GroupInventory
        {
            public string Key { get; set; }
            public int ConfigurationItemId { get; set; }
        }

        /// <summary>
        /// get all locations
        /// </summary>
        /// <returns></returns>
        public List<InventoryLocation> GetLocations()
        {
            return _inventoryLocationRepository.GetAll();
        }

        /// <summary>
        /// search config items
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        [Obsolete]
        public List<ConfigurationItem> SearchConfigurationItems(int categoryId, string text)
        {
            if (text != null)
            {
                text = text.ToLower();
            }
            // The filter runs in memory over the full result of GetConfigurationItems. Both sides
            // are lowercased, so matching ignores case.
            var list = GetConfigurationItems(categoryId).Where(ci => ci.Name.ToLower().Contains(text));
            return list.ToList();
        }

        /// <summary>
        /// get fields for selected category and his parent
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public List<InventoryCategory> GetFieldsForCategoryAndHerParentCategory(int categoryId)
        {
            // The result runs from the root down to the selected category. For a tree A > B > C,
            // asking for C returns [A, B, C]. An unknown id gives an empty list.
            var inventoryFields = new List<InventoryCategory>();
            var selectedCategory = _inventoryCategoryRepository.Get(categoryId);
            if (selectedCategory != null)
            {
                GetRootCategoryAndHerField(selectedCategory, ref inventoryFields);
            }
            return inventoryFields;
        }

        /// <summary>
        /// get root category and her field
        /// </summary>
        /// <param name="category"></param>
        /// <param name="inventoryFields"></param>
        private void GetRootCategoryAndHerField(InventoryCategory category, ref List<InventoryCategory> inventoryFields)
        {
            // Recursion climbs through Parent before adding, which is what puts the root first.
            if (category.ParentId.HasValue)
            {
                GetRootCategoryAndHerField(category.Parent, ref inventoryFields);
            }
            inventoryFields.Add(category);
        }

        #region catalogs

        #region vendor
        /// <summary>
        /// get vendors
        /// </summary>
        /// <returns></returns>
        public IQueryable<InventoryVendor> GetVendors()
        {
            return _vendorRepsitory.Query();
        }

        /// <summary>
        /// add vendor
        /// </summary>
        /// <param name="insert"></param>
        public void AddVendor(InventoryVendor insert)
        {
            _vendorRepsitory.Insert(insert);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// update vendor
        /// </summary>
        /// <param name="update"></param>
        public void UpdateVendor(InventoryVendor update)
        {
            _vendorRepsitory.Update(update);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// delete vendor
        /// </summary>
        /// <param name="delete"></param>
        public void DeleteVendor(int delete)
        {
            _vendorRepsitory.Delete(delete);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// get vendor
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InventoryVendor GetVendor(int id)
        {
            return _vendorRepsitory.Get(id);
        }
        #endregion vendor

        #region Product

        /// <summary>
        /// get products
        /// </summary>
        /// <returns></returns>
        public IQueryable<InventoryProduct> GetProducts()
        {
            return _inventoryProductRepository.Query();
        }

        /// <summary>
        /// get product
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public InventoryProduct GetProduct(int id)
        {
            return _inventoryProductRepository.Get(id);
        }

        /// <summary>
        /// add product
        /// </summary>
        /// <param name="insert"></param>
        public void AddProduct(InventoryProduct insert)
        {
            _inventoryProductRepository.Insert(insert);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// update product
        /// </summary>
        /// <param name="update"></param>
        public void UpdateProduct(InventoryProduct update)
        {
            _inventoryProductRepository.Update(update);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// delete product
        /// </summary>
        /// <param name="delete"></param>
        public void DeleteProduct(int delete)
        {
            _inventoryProductRepository.Delete(delete);
            _unitOfWork.SaveChanges();
        }
        #endregion Product

        #region product and vendor relationship

        /// <summary>
        /// product and vendor relationship
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="vendorId"></param>
        /// <returns></returns>
        public InventoryProductAndVendorRelationship GetProductAndVendorRelationship(int productId, int vendorId)
        {
            // Returns null when the product and vendor are not linked.
            return _inventoryProductAndVendorRelationshipRepository.Query().FirstOrDefault(fr => fr.ProductId == productId && fr.VendorId == vendorId);
        }

        /// <summary>
        /// insert product and vendor relationship
        /// </summary>
        /// <param name="insert"></param>
        public void InsertProductAndVendorRelationship(InventoryProductAndVendorRelationship insert)
        {
            _inventoryProductAndVendorRelationshipRepository.Insert(insert);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// update product and vendor relationship
        /// </summary>
        /// <param name="update"></param>
        public void UpdateProductAndVendorRelationship(InventoryProductAndVendorRelationship update)
        {
            _inventoryProductAndVendorRelationshipRepository.Update(update);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// delete product and vendor relationship
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="vendorId"></param>
        public void DeleteProductAndVendorRelationship(int productId, int vendorId)
        {
            // Looks up the link by the product and vendor pair and deletes it, then saves.
            _inventoryProductAndVendorRelationshipRepository.Delete(GetProductAndVendorRelationship(productId, vendorId));
            _unitOfWork.SaveChanges();
        }
            #endregion product and vendor relationship

            #region product in category

            /// <summary>
            /// get products for category
            /// </summary>
            /// <param name="categoryId"></param>
            /// <returns></returns>
            public List<InventoryProduct> GetProductsForCategory(int categoryId)
        {
            return _inventoryProductRepository.Query().Where(pr=>pr.CategoryId == categoryId).ToList();
        }
        #endregion product in category

        #endregion catalogs

        /// <summary>
        /// get configuration items as queryable
        /// </summary>
        /// <returns></returns>
        public IQueryable<ConfigurationItem> GetConfigurationItemsAsIQueryable()
        {
            return _configurationItemRepository.Query();
        }

        /// <summary>
        /// delete category
        /// </summary>
        /// <param name="id"></param>
        public OperationMessage DeleteCategory(int id)
        {
            // Children go first: products, then configuration items (each with its fields and
            // field items), then the category-to-field links, and the category last. All of it is
            // saved together by the single SaveChanges at the end, or nothing when an item is refused.
            var category = _inventoryCategoryRepository.Get(id);
            foreach (var item in category.Products.ToList())
            {
                _inventoryProductRepository.Delete(item);
            }
            foreach (var item in category.Values.ToList())
            {
                // An item with approvals is refused; then the category stays too, and nothing is
                // saved: its message is returned.
                var message = DeleteConfigurationItem(item);
                if (!message.Success)
                {
                    return message;
                }
            }
            foreach (var item in category.Fields.ToList())
            {
                _inventoryCategoryRealtionInventoryFieldRepository.Delete(item);
            }

            _inventoryCategoryRepository.Delete(category);
            _unitOfWork.SaveChanges();
            return new OperationMessage("Kategorie byla smazána.", Domain.Model.OperationMessages.MessageType.Success);
        }

        /// <summary>
        /// upload image to category
        /// </summary>
        /// <param name="id"></param>
        /// <param name="thumbnail"></param>
        /// <param name="imageFormat"></param>
        public void UploadImageToCategory(int id, Image thumbnail, ImageFormat imageFormat)
        {
            // The image is stored as a byte array encoded in the given format.
            _inventoryCategoryRepository.UpdatePhoto(id, thumbnail.ConvertImageToByteArray(imageFormat));
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// get image
        /// </summary>
        /// <param name="id"></param>
        /// <param name="imageFormat"></param>
        /// <returns></returns>
        public byte[] GetPhoto(int id, out ImageFormat imageFormat)
        {
            var foto = _inventoryCategoryRepository.GetPhoto(id);
            if(foto != null)
            {
                // Whatever format was used on upload, the photo is always reported as JPEG. When
                // there is no photo, both the bytes and the format are null.
                imageFormat = ImageFormat.Jpeg;
                return foto;
            }
            imageFormat = null;
            return null;
        }

        /// <summary>
        /// delete phot
        /// </summary>
        /// <param name="id"></param>
        public void DeletePhoto(int id)
        {
            var category = _inventoryCategoryRepository.Get(id);
            // An unknown id does nothing and saves nothing.
            if(category != null)
            {
                category.Image = null;
                _unitOfWork.SaveChanges();
            }
            
        }

        /// <summary>
        /// get audits for configuration item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IQueryable<Audit> AuditsForConfigurationItem(int id)
        {
            return _auditRepository.Query().Where(au => au.ConfigurationItemId == id);
        }
    }
}
