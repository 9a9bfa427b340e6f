/*
 * Model for a bulk category change on tickets: it holds the category choices and the current
 * selection, and turns a flat list of category items into a nested tree for display.
 */
using RequestorWebMVC.Models.Extensions;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    public class BulkActionCategoriesModel : BulkActionBaseModel
    {
        public List<ExtendedSelectListItem> Categories { get; set; }
        public int SelectedCategory { get; set; }
        public int? SelecetedCategoryItem { get; set; }
        public int CategoryId { get; set; }
        public List<CategoryItemModel> TreeCategoryItems { get; set; }

        /// <summary>
        /// Replaces any previous tree. Roots are items without a ParentId, and each root gets its
        /// descendants attached recursively. For example, items 1 (root), 2 (parent 1) and 5
        /// (parent 2) give 1 → 2 → 5. Items whose parent chain never reaches a root are left out.
        /// </summary>
        public void FillTreeCategoryItems(List<CategoryItem> categoryItems)
        {
            TreeCategoryItems = new List<CategoryItemModel>();
            foreach (var ci in categoryItems.Where(wh => !wh.ParentId.HasValue))
            {
                CategoryItemModel treeCategoryItem = new CategoryItemModel { Id = ci.Id, Name = ci.Name, Color = ci.Color, ParentId = ci.ParentId, IsFolder = ci.IsFolder };
                TreeCategoryItems.Add(treeCategoryItem);
                FillTreeCategoryItemChildren(ref treeCategoryItem, categoryItems);
            }
        }
        private void FillTreeCategoryItemChildren(ref CategoryItemModel model, List<CategoryItem> categoryItems)
        {
            int parentId = model.Id;

            // Scans the whole list for each node, and each child copies its parent's name, folder
            // flag and color.
            foreach (var ci in categoryItems.Where(wh => wh.ParentId == parentId))
            {
                var treeCategoryItem = new CategoryItemModel { Id = ci.Id, Name = ci.Name, Color = ci.Color, ParentId = ci.ParentId, IsFolder = ci.IsFolder, ParentName = model.Name, ParentIsFolder = model.IsFolder, ParentColor = model.Color };
                model.Children.Add(treeCategoryItem);
                FillTreeCategoryItemChildren(ref treeCategoryItem, categoryItems);
            }
        }
    }
}
