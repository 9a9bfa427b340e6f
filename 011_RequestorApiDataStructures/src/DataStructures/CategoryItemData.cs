/*
 * Holds only the id and name of a selected category item.
 */
namespace RequestorApiDataStructures.DataStructures
{
	public class CategoryItemData
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}
}
