/*
 * Request to link a user to a customer, with flags for accessing and managing others' tickets.
 */
namespace RequestorApiDataStructures.Posts
{
	public class AddCustomerUserPost
	{
		public string UserProviderKey { get; set; }
		public int CustomerId { get; set; }
		public bool CanAccessOthersTickets { get; set; }
		public bool CanManageOthersTickets { get; set; }
	}
}
