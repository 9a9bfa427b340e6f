/*
 * Wraps SearchCustomer hits in ScrollData, so clients page forward using IsNextPage.
 */
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// SearchCustomers result
    /// </summary>
    public partial class SearchCustomersResult
    {
        public ScrollData<SearchCustomer> Customers { get; set; }
    }

}
