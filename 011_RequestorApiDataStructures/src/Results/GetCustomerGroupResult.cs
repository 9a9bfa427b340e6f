using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetCustomerGroup result: one customer group, in the shape of CustomerGroupData.
    /// </summary>
    public class GetCustomerGroupResult : CustomerGroupData
    {
    }
}
