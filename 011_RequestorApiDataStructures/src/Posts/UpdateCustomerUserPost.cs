/*
 * Holds, for a user within a customer, two separate flags: one for accessing others' tickets and
 * one for managing them.
 */
namespace RequestorApiDataStructures.Posts
{
    public class UpdateCustomerUserPost
    {
        public string UserProviderKey { get; set; }

        public int CustomerId { get; set; }

        public bool CanAccessOthersTickets { get; set; }

        public bool CanManageOthersTickets { get; set; }
    }
}
