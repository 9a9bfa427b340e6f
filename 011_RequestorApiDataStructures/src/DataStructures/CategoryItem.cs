/*
 * Describes one node of a category tree, where Children holds nested nodes of the same type and
 * IsFolder flags a grouping node.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.DataStructures
{
	public class CategoryItem
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Color { get; set; }
		public bool IsFolder { get; set; }
		public List<CategoryItem> Children { get; set; }
	}
}
