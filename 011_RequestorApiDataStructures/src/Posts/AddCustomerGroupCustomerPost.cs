/*
 * Pairs a customer id with a customer group id; there is no logic or validation here.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Posts
{
    public class AddCustomerGroupCustomerPost
    {
        public int CustomerId { get; set; }

        public int CustomerGroupId { get; set; }
    }
}
