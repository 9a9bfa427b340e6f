/*
 * Identifies a selected customer custom field item by its id and title.
 */
namespace RequestorApiDataStructures.DataStructures
{
	public class CustomerCustomFieldItemData
	{
		public int Id { get; set; }
		public string Title { get; set; }
	}
}
