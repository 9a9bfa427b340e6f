/*
 * Declares management of categories and their items, including ordering, enabling and listing for
 * a given user.
 */
using System.Linq;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface ICategoryService
    {
        IQueryable<Category> GetAllCategoriesAsQueryable();

        /// <summary>
        /// Overload scoped by userProviderKey, next to the unscoped overload above.
        /// </summary>
        IQueryable<Category> GetAllCategoriesAsQueryable(string userProviderKey);

        IQueryable<CategoryItem> CategoryItemsQueryable();

        int SaveCategory(Category category);

        Category GetCategory(int id);

        CategoryItem GetCategoryItem(int id);

        /// <summary>
        /// Updates all of a category's settings in one call, including which areas it applies to,
        /// with selectedServices given as a list of ids.
        /// </summary>
        void UpdateCategory(int id, bool forCalls, bool forChats, bool forTickets, bool disableForNewEntity, bool multiselect, string name, bool selectionRequired, bool showForEndUserAndSmartUser, bool endUserAndSmartUserCanEdit, List<int> selectedServices);

        void AddCategoryItem(CategoryItem categoryItem);

        /// <summary>
        /// Returns an int, while DeleteCategory returns nothing.
        /// </summary>
        int DeleteCategoryItem(int id);

        void DeleteCategory(int id);

        void UpdateCategoryItem(int id, int? parentId, string color, string name);

        /// <summary>
        /// Moves a single item by a direction flag, whereas SortedCategories reorders categories
        /// from a full id list.
        /// </summary>
        void ChangeCategoryItemPosition(bool up, int id);

        void SortedCategories(List<int> sortedIds);

        void DisableOrEnable(int id, bool disabled);
    }
}
