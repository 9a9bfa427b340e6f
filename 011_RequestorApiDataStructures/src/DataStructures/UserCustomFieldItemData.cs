/*
 * Identifies a selected user custom field item by its id and title.
 */
namespace RequestorApiDataStructures.DataStructures
{
	public class UserCustomFieldItemData
	{
		public int Id { get; set; }
		public string Title { get; set; }
	}
}
