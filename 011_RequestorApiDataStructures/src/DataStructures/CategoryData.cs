/*
 * Pairs a category's id and name with the list of category items selected from it.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.DataStructures
{
	public class CategoryData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public List<CategoryItemData> SelectedCategoryItems { get; set; }
	}
}
