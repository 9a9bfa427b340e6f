/*
 * Wraps one paged collection of GetCustomerGroupResult items for customer group listings.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetCustomerGroups result
    /// </summary>
    public partial class GetCustomerGroupsResult
    {
        public PagedData<GetCustomerGroupResult> PagedCustomerGroups { get; set; }
    }


}
