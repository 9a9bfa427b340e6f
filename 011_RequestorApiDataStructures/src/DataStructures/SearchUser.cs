/*
 * One user in search results: provider key, user name, first, last and display names, note beside
 * the name, additional information, and email and phone lists.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.DataStructures
{
	public class SearchUser
	{
		public string UserProviderKey { get; set; }
		public string UserName { get; set; }
		public List<string> Emails { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string DisplayName { get; set; }
		public string NoteBesideName { get; set; }
		public List<string> Phones { get; set; }
		public string AdditionalInformation { get; set; }
	}
}
