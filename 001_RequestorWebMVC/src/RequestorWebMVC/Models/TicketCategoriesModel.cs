/*
 * Models the category panel of a ticket: each category carries its flat item list, its selection
 * and edit flags, and a tree of CategoryItemModel nodes built from the flat items the same way
 * BulkActionCategoriesModel builds its tree.
 */
using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace RequestorWebMVC.Models
{
    public class TicketCategoriesModel
    {
        public List<TicketCategoryModel> AllTicketCategories { get; set; }
        public bool ReadOnly;
        public bool AtLeastOneCategoryCanBeEdited { get; set; }
    }

    public class TicketCategoryModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Multiselect { get; set; }
        public int? SelectedValue { get; set; }
        public bool SelectionRequired { get; set; }

        public List<CategoryItem> CategoryItems { get; set; }
        public List<CategoryItemModel> TreeCategoryItems { get; set; }
        public bool EndUserAndSmartUserCanEdit { get; set; }
        public bool CanEdit { get; set; }

        /// <summary>
        /// Replaces any previous tree. Top-level nodes are items with no ParentId. For items 4
        /// (root), 9 (parent 4) and 12 (parent 9) the result is 4 → 9 → 12, and an item whose
        /// parent id matches no reachable node never appears.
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

            // Each call scans all items, so building the tree costs about n² comparisons for n
            // items; children inherit the parent's name, folder flag and color.
            foreach (var ci in categoryItems.Where(wh => wh.ParentId == parentId))
            {
                var treeCategoryItem = new CategoryItemModel { Id = ci.Id, Name = ci.Name, Color = ci.Color, ParentId = ci.ParentId, IsFolder = ci.IsFolder, ParentName = model.Name, ParentIsFolder = model.IsFolder, ParentColor = model.Color };
                model.Children.Add(treeCategoryItem);
                FillTreeCategoryItemChildren(ref treeCategoryItem, categoryItems);
            }
        }
    }

    public class CategoryItemModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public int? ParentId { get; set; }
        public bool IsFolder { get; set; }
        public string ParentName { get; set; }
        public bool? ParentIsFolder { get; set; }
        public string ParentColor { get; set; }
        /// <summary>
        /// Starts empty so the recursive fill can add children without a null check; leaf nodes
        /// keep an empty list.
        /// </summary>
        public List<CategoryItemModel> Children { get; set; } = new List<CategoryItemModel>();
    }
}
