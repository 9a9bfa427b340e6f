/*
 * Holds one call category for a form and turns its flat item list into a tree.
 * FillTreeCategoryItems takes the items without a ParentId as roots. FillTreeCategoryItemChildren
 * then recursively attaches each item whose ParentId equals the current node's Id, and copies that
 * parent's name, folder flag and colour onto the child.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
	public class CallCategoryModel
	{
		public CallCategoryModel()
		{
		}

		public CallCategoryModel(int arrayIndex)
		{
			ArrayIndex = arrayIndex;
		}

		public int Id { get; set; }
		public string Name { get; set; }
		public bool Multiselect { get; set; }
		public int? SelectedValue { get; set; }
		public bool SelectionRequired { get; set; }
		public List<CategoryItem> CategoryItems { get; set; }
		public List<CategoryItemModel> TreeCategoryItems { get; set; }
		public int ArrayIndex { get; set; }

		public void FillTreeCategoryItems(List<CategoryItem> categoryItems)
		{
			TreeCategoryItems = new List<CategoryItemModel>();
			foreach (var ci in categoryItems.Where(wh => !wh.ParentId.HasValue))
			{
				var model = new CategoryItemModel
				{
					Id = ci.Id,
					Name = ci.Name,
					Color = ci.Color,
					ParentId = ci.ParentId,
					IsFolder = ci.IsFolder
				};

				TreeCategoryItems.Add(model);

				// Example: items 1 (no parent), 2 (parent 1) and 3 (parent 2) give one root, 1.
				// Its child is 2, and 2's child is 3, which gets item 2's name as ParentName. An
				// item whose ParentId matches no Id in the list is never placed in the tree.
				FillTreeCategoryItemChildren(ref model, categoryItems);
			}
		}

		private void FillTreeCategoryItemChildren(ref CategoryItemModel model, List<CategoryItem> categoryItems)
		{
			var parentId = model.Id;
			foreach (var ci in categoryItems.Where(wh => wh.ParentId == parentId))
			{
				var itemModel = new CategoryItemModel
				{
					Id = ci.Id,
					Name = ci.Name,
					Color = ci.Color,
					ParentId = ci.ParentId,
					IsFolder = ci.IsFolder,
					ParentName = model.Name,
					ParentIsFolder = model.IsFolder,
					ParentColor = model.Color
				};

				model.Children.Add(itemModel);

				FillTreeCategoryItemChildren(ref itemModel, categoryItems);
			}
		}


	}

}
