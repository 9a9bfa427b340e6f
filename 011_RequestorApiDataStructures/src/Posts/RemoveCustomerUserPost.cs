/*
 * Request to unlink the user given by provider key from one customer.
 */
namespace RequestorApiDataStructures.Posts
{
	public class RemoveCustomerUserPost
	{
		public string UserProviderKey { get; set; }
		public int CustomerId { get; set; }
	}
}
