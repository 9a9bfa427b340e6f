/*
 * Request to search tickets by a text value with a page index and page size.
 */
namespace RequestorApiDataStructures.Posts
{
	public class SearchTicketsPost
	{
		public int PageIndex { get; set; }
		public int PageSize { get; set; }
		public string Value { get; set; }
	}
}
