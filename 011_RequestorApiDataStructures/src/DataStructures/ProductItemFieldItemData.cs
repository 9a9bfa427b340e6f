/*
 * Identifies a selected product field item by its id and title.
 */
namespace RequestorApiDataStructures.DataStructures
{
	public class ProductItemFieldItemData
	{
		public int Id { get; set; }
		public string Title { get;  set; }
	}
}
