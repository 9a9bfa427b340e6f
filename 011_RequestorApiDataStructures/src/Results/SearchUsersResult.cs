/*
 * Wraps SearchUser hits in ScrollData, so clients page forward using IsNextPage.
 */
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// SearchUsers result
    /// </summary>
    public partial class SearchUsersResult
    {
        public ScrollData<SearchUser> Users { get; set; }
    }

}
