/*
 * Models for the admin category pages. They cover the category list, the basic settings form for
 * one category, the edit page that pairs those settings with the category's item tree, and the
 * form for adding or updating a single item. EditCategoryModel turns domain CategoryItem entities
 * into CategoryItemModel nodes recursively. The view therefore receives a nested tree with First
 * and Last markers and an icon class on each node.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace RequestorWebMVC.Areas.Admin.Models
{
    public class IndexCategoryModel
    {
        public List<CategoryModel> Categories { get; set; }
    }
    public class CategoryModel
    {
        public string Name { get; set; }
        public bool Disabled { get; set; }
        public int Id { get; set; }

    }
    public class BasicSettingsCategoryModel
    {
        /// <summary>
        /// A new settings model starts with ForTickets set, and every other flag stays false.
        /// </summary>
        public BasicSettingsCategoryModel()
        {
            ForTickets = true;
        }

        public int? Id { get; set; }
        [Display(Name = "Name", ResourceType = typeof(ModelResources.Administration.CategoryModels))]
        [Required(ErrorMessageResourceType = typeof(ModelResources.Administration.CategoryModels), ErrorMessageResourceName = "NameRequired")]

        public string Name { get; set; }
        public bool SelectionRequired { get; set; }
        public bool Multiselect { get; set; }
        public bool ForTickets { get; set; }
        public bool DisableForNewEntity { get; set; }
        public bool ForCalls { get; set; }
        public bool ForChats { get; set; }
        public bool ShowForEndUserAndSmartUser { get; set; }
        public bool EndUserAndSmartUserCanEdit { get; set; }
        public List<Requestor.Application.Interfaces.ServiceTreeDropDownListItem> Services { get; set; }
        /// <summary>
        /// Starts as an empty list, so reading it before anything is selected never yields null.
        /// </summary>
        public List<int> SelectedServices { get; set; } = new List<int>();
    }

    public class EditCategoryModel
    {
        public BasicSettingsCategoryModel Settings { get; set; }
        public List<CategoryItemModel> CategoryItems { get; set; }
        public bool CategoryItemExists { get; set; }
        /// <summary>
        /// Sorts the items by Index, maps each one and recurses into its Children, so the result
        /// mirrors the tree at every depth. First and Last come from the stored Index, not from the
        /// position after sorting. For three siblings with Index 0, 1 and 2, Count is 3, so Index 0
        /// gets First and Index 2 gets Last because 2 + 1 == 3. Recursion stops at items whose
        /// Children collection is empty.
        /// </summary>
        public static List<CategoryItemModel> ConvertCategoryItemsToCategoryItemModels(List<CategoryItem> categoryItems)
        {
            return categoryItems.OrderBy(or => or.Index).Select(sl => new CategoryItemModel
            {
                IsFolder = sl.IsFolder,
                First = sl.Index == 0,
                Last = sl.Index + 1 == categoryItems.Count,

                Color = sl.Color,
                Id = sl.Id,
                Name = sl.Name,

                Children = ConvertCategoryItemsToCategoryItemModels(sl.Children.ToList())
            }).ToList();
        }
    }

    public class CategoryItemModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public bool IsFolder { get; set; }
        /// <summary>
        /// Derived from IsFolder: folders get the fa-folder icon class and all other items get
        /// fa-flag.
        /// </summary>
        public string IconType { get { return IsFolder ? "fa-folder" : "fa-flag"; } }
        public List<CategoryItemModel> Children { get; set; }
        public bool Last { get; set; }
        public bool First { get; set; }

    }

    public class NewOrUpdateCategoryItemModel
    {
        public int? Id { get; set; }

        [Required]
        public string Name { get; set; }
        [Required]
        public string Color { get; set; }
        public bool IsFolder { get; set; }
        public int? SelectedParent { get; set; }
        public int CategoryId { get; set; }
        public List<CategoryItem> RootCategoryItemsAsList { get; set; }
    }
}
