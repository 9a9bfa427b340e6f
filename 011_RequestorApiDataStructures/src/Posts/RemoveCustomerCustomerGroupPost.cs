/*
 * Pairs a customer id with a customer group id.
 */
namespace RequestorApiDataStructures.Posts
{
    public class RemoveCustomerCustomerGroupPost
    {
        public int CustomerId { get; set; }

        public int CustomerGroupId { get; set; }
    }
}
