/*
 * Wraps a simple user search: paging, an optional user field type, the value to match and an
 * Equality flag.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Posts
{
	public class SearchUsersPost
	{
		public SimpleSearchUsers SimpleSearch { get; set; }
		
		public class SimpleSearchUsers
		{
			public int PageIndex { get; set; }
			public int PageSize { get; set; }
			public UserFieldTypeEnum? Type { get; set; }
			public string Value { get; set; }
			public bool Equality { get; set; }

			public SimpleSearchUsers()
			{
				// A new search asks for 10 results per page; PageIndex starts at 0, Type at null
				// and Equality at false.
				PageSize = 10;
			}
		}
	}
}
