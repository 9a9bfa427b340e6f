/*
 * Request naming a ticket by TicketREF and a list of Galsabex package numbers.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
	public class AddGalsabexPackagesPost
	{
		public string TicketREF { get; set; }
		public List<string> GalsabexPackagesNumbers { get; set; }
	}
}
