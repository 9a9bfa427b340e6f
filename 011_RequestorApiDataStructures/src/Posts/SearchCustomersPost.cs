/*
 * Wraps a simple customer search: a page index and size, the customer field type to match and the
 * text value to search for.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Posts
{
	public class SearchCustomersPost
	{
		public SimpleSearchCustomers SimpleSearch { get; set; }

		public class SimpleSearchCustomers
		{
			public int PageIndex { get; set; }
			public int PageSize { get; set; }
			public CustomerFieldTypeEnum Type { get; set; }
			public string Value { get; set; }
		}
	}
}
