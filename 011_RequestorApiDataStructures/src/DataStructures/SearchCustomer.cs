/*
 * One customer in search results: id, name, address parts, web and description, with email and
 * phone lists that stay null unless assigned.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.DataStructures
{
	public class SearchCustomer
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string City { get; set; }
		public string Description { get; set; }
		public List<string> Emails { get; set; }
		public List<string> Phones { get; set; }
		public string PostalCode { get; set; }
		public string StreetNo { get; set; }
		public string Web { get; set; }
	}
}
