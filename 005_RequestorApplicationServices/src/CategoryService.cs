using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    /// <summary>
    /// The category service
    /// </summary>
    /// <seealso cref="Requestor.Application.Interfaces.ICategoryService" />
    public class CategoryService : ICategoryService
    {
        private readonly ICategoryRepository _categoryRepository;
        private readonly ICategoryItemRepository _categoryItemRepository;
        private readonly IViewRuleRepository _viewRuleRepository;
        private readonly IServiceLayoutRepository _serviceLayoutRepository;
        private readonly ICallSessionRepository _callSessionRepository;
        private readonly IServiceRepository _serviceRepository;
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryService"/> class.
        /// </summary>
        /// <param name="categoryRepository">The category repository.</param>
        /// <param name="categoryItemRepository">The category item repository.</param>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="viewRuleRepository">The view rule repository.</param>
        /// <param name="serviceLayoutRepository">The service layout repository.</param>
        /// <param name="callSessionRepository">The call session repository.</param>
        /// <param name="serviceRepository">The service repository.</param>
        public CategoryService(ICategoryRepository categoryRepository, ICategoryItemRepository categoryItemRepository, IUnitOfWork unitOfWork, IViewRuleRepository viewRuleRepository, IServiceLayoutRepository serviceLayoutRepository, ICallSessionRepository callSessionRepository, IServiceRepository serviceRepository)
        {
            _categoryRepository = categoryRepository;
            _callSessionRepository = callSessionRepository;
            _categoryItemRepository = categoryItemRepository;
            _viewRuleRepository = viewRuleRepository;
            _unitOfWork = unitOfWork;
            _serviceLayoutRepository = serviceLayoutRepository;
            _serviceRepository = serviceRepository;
        }

        /// <summary>
        /// Adds the category item.
        /// </summary>
        /// <param name="categoryItem">The category item.</param>
        public void AddCategoryItem(CategoryItem categoryItem)
        {
            // New items go to the end of their sibling list, where siblings share the same
            // ParentId and CategoryId. Example: siblings at indexes 0, 1 and 2 give the new item
            // index 3, and with no siblings it gets 0.
            categoryItem.Index = GetCategoryItemMaxIndex(categoryItem.ParentId, categoryItem.CategoryId) + 1;
            _categoryItemRepository.Insert(categoryItem);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Gets the category item maximum index.
        /// </summary>
        /// <param name="parentId">The parent identifier.</param>
        /// <param name="categoryId">The category identifier.</param>
        /// <returns></returns>
        private int GetCategoryItemMaxIndex(int? parentId, int categoryId)
        {
            //If empty
            //Return -1 for next +1 is start from 0
            if (!_categoryItemRepository.Query().Where(wh => wh.ParentId == parentId && wh.CategoryId == categoryId).Any())
            {
                // The -1 stands for "no siblings", so the caller's +1 yields 0. Calling Max on an
                // empty sequence of non-nullable int would throw, which is why emptiness is
                // checked first.
                return -1;
            }
            return _categoryItemRepository.Query().Where(wh => wh.ParentId == parentId && wh.CategoryId == categoryId).Max(mx => mx.Index);
        }

        /// <summary>
        /// Changes the category item position.
        /// </summary>
        /// <param name="up">if set to <c>true</c> [up].</param>
        /// <param name="id">The identifier.</param>
        public void ChangeCategoryItemPosition(bool up, int id)
        {
            var categoryItem = _categoryItemRepository.Get(id);
            if (categoryItem != null)
            {
                // Up means a lower index. Example: an item at index 2 looks for index 1 when
                // moving up and index 3 when moving down.
                var indexForSearching = categoryItem.Index + (up ? -1 : 1);
                var switchingItem = _categoryItemRepository.Query()
                    .FirstOrDefault(wh => wh.ParentId == categoryItem.ParentId && wh.CategoryId == categoryItem.CategoryId && wh.Index == indexForSearching);
                // At the top or bottom of its sibling list there is no neighbour, so the call
                // leaves the order unchanged. It does the same if the indexes have a gap.
                if (switchingItem != null)
                {
                    // The neighbour takes the old index before the item is given the new one. Both
                    // are saved in one SaveChanges, so the two never share an index once stored.
                    switchingItem.Index = categoryItem.Index;
                    categoryItem.Index = indexForSearching;
                    _categoryItemRepository.Update(switchingItem);
                    _categoryItemRepository.Update(categoryItem);
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Deletes the category.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public void DeleteCategory(int id)
        {
            Category category = _categoryRepository.Get(id);
            //Recursion with Cat Items
            foreach (var item in category.CategoryItems.Where(wh => !wh.ParentId.HasValue).ToList())
            {
                // Only root items are deleted here, because each call removes that item's whole
                // subtree. Deleting nested items here too would look up items that have already
                // been removed.
                DeleteCategoryItem(item.Id);
            }
            // Dependences and items are removed before the category itself. This order lets the
            // category row be deleted without leaving rows that still point to it.
            _categoryRepository.DeleteDependences(category);
            _categoryRepository.Delete(category);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Deletes the category item.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public int DeleteCategoryItem(int id)
        {
            CategoryItem categoryItem = _categoryItemRepository.Get(id);
            //Recursion with Childs
            foreach (var item in categoryItem.Children.ToList())
            {
                // Children are deleted depth first, before the item they belong to. ToList copies
                // the collection so it can change during the loop without breaking the
                // enumeration.
                DeleteCategoryItem(item.Id);
            }
            // Later siblings move up by one to close the gap. Example: deleting index 1 from 0, 1,
            // 2, 3 leaves 0, 1, 2. Indexes then stay contiguous, which the position swap relies
            // on.
            var sortedItems = _categoryItemRepository.Query().Where(wh => wh.ParentId == categoryItem.ParentId && wh.CategoryId == categoryItem.CategoryId && wh.Index > categoryItem.Index);
            foreach (var item in sortedItems.ToList())
            {
                item.Index--;
            }
            _categoryItemRepository.DeleteDependences(categoryItem);
            _categoryItemRepository.Delete(categoryItem);
            _unitOfWork.SaveChanges();
            // The category id is read from the entity after it has been deleted. It still holds
            // the value loaded before the delete.
            return categoryItem.CategoryId;
        }

        /// <summary>
        /// Gets all categories as queryable.
        /// </summary>
        /// <returns></returns>
        public IQueryable<Category> GetAllCategoriesAsQueryable()
        {
            return _categoryRepository.Query();
        }

        /// <summary>
        /// Gets all categories as queryable.
        /// </summary>
        /// <returns></returns>
        public IQueryable<Category> GetAllCategoriesAsQueryable(string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            // Operators see every category. End users and smart users see only categories flagged
            // ShowForEndUserAndSmartUser. Any other user matches nothing and gets an empty result.
            // The && binds tighter than ||, so the role test is grouped as written.
            return _categoryRepository.Query().Where(wh => user.IsOperator || (user.IsSmartUser || user.IsEndUser) && wh.ShowForEndUserAndSmartUser);
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public Category GetCategory(int id)
        {
            return _categoryRepository.Get(id);
        }

        /// <summary>
        /// Gets the category item.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public CategoryItem GetCategoryItem(int id)
        {
            return _categoryItemRepository.Get(id);
        }

        /// <summary>
        /// Creates the category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns></returns>
        public int SaveCategory(Category category)
        {
            // A new category goes last, after the highest existing index. The first category ever
            // saved gets 0, because Max on an empty set would throw.
            category.Index = _categoryRepository.Query().Any() ? _categoryRepository.Query().Max(mx => mx.Index) + 1 : 0;
            _categoryRepository.Insert(category);
            _unitOfWork.SaveChanges();
            return category.Id;
        }

        /// <summary>
        /// Updates the category.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="forCalls">if set to <c>true</c> [for calls].</param>
        /// <param name="forChats">if set to <c>true</c> [for chats].</param>
        /// <param name="forTickets">if set to <c>true</c> [for tickets].</param>
        /// <param name="disableForNewEntity">if set to <c>true</c> [disable for new entity].</param>
        /// <param name="multiselect">if set to <c>true</c> [multiselect].</param>
        /// <param name="name">The name.</param>
        /// <param name="selectionRequired">if set to <c>true</c> [selection required].</param>
        /// <param name="showForEndUserAndSmartUser">if set to <c>true</c> [show for end user and smart user].</param>
        /// <param name="endUserAndSmartUserCanEdit"></param>
        /// <param name="selectedServices"></param>
        public void UpdateCategory(int id, bool forCalls, bool forChats, bool forTickets, bool disableForNewEntity, bool multiselect, string name, bool selectionRequired, bool showForEndUserAndSmartUser, bool endUserAndSmartUserCanEdit, List<int> selectedServices)
        {
            Category category = _categoryRepository.Get(id);
            if (category != null)
            {
                category.ForCalls = forCalls;
                category.ForChats = forChats;
                category.ForTickets = forTickets;
                category.DisableForNewEntity = disableForNewEntity;
                category.Multiselect = multiselect;
                category.ShowForEndUserAndSmartUser = showForEndUserAndSmartUser;
                category.EndUserAndSmartUserCanEdit = endUserAndSmartUserCanEdit;
                category.Name = name;
                category.SelectionRequired = selectionRequired;

                // The service links are replaced as a whole rather than merged. A null list is
                // treated as empty, so every service is unlinked.
                category.Services.Clear();
                selectedServices = selectedServices ?? new List<int>();
                // Ids that match no service are skipped without an error.
                category.Services = _serviceRepository.Query().Where(wh =>selectedServices.Contains(wh.Id)).ToList();
                _categoryRepository.Update(category);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Updates the category item.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="parentId">The parent identifier.</param>
        public void UpdateCategoryItem(int id, int? parentId, string color, string name)
        {
            var categoryItem = _categoryItemRepository.Get(id);
            if (categoryItem != null)
            {
                if (categoryItem.ParentId != parentId)
                {
                    var oldSiblings = _categoryItemRepository.Query().Where(wh => wh.ParentId == categoryItem.ParentId && wh.CategoryId == categoryItem.CategoryId && wh.Index > categoryItem.Index).ToList();
                    foreach (var item in oldSiblings)
                    {
                        item.Index--;
                    }
                    // An item moved to another parent is appended at the end of its new sibling
                    // list. This is computed before ParentId changes, because the max must come
                    // from the new siblings. Later old siblings move up by one, so no gap
                    // remains where the item left.
                    categoryItem.Index = GetCategoryItemMaxIndex(parentId, categoryItem.CategoryId) + 1;
                }
                categoryItem.ParentId = parentId;
                categoryItem.Color = color;
                categoryItem.Name = name;
                _categoryItemRepository.Update(categoryItem);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Sorts the categories.
        /// </summary>
        /// <param name="sortedIds">The sorted ids.</param>
        public void SortedCategories(List<int> sortedIds)
        {
            //Exit if sortedIDs is null
            if (sortedIds == null) return;
            // Categories get indexes 0, 1, 2 and so on, in the order of the list. Categories not
            // in the list keep their old indexes and may then share an index with one in the list.
            int index = 0;
            foreach (var id in sortedIds)
            {
                Category category = _categoryRepository.Get(id);
                category.Index = index;
                _categoryRepository.Update(category);
                // Each category is saved on its own, so a failure partway through the list leaves
                // the earlier categories already reordered.
                _unitOfWork.SaveChanges();
                index++;
            }
        }

        /// <summary>
        /// Disables or enables.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="disabled">if set to <c>true</c> [disabled].</param>
        public void DisableOrEnable(int id, bool disabled)
        {
            var category = _categoryRepository.Get(id);
            if (category != null)
            {
                category.Disabled = disabled;
                _categoryRepository.Update(category);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Categories the items queryable.
        /// </summary>
        /// <returns></returns>
        public IQueryable<CategoryItem> CategoryItemsQueryable()
        {
            return _categoryItemRepository.Query();
        }
    }
}
