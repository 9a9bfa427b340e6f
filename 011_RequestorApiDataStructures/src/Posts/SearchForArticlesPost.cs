/*
 * Request to search articles by text, optionally limited to one category id.
 */
namespace RequestorApiDataStructures.Posts
{
	public class SearchForArticlesPost
	{
		public string Text { get; set; }
		public int? CategoryId { get; set; }
	}
}
