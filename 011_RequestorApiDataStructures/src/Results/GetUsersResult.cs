using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetUsers endpoint
    /// </summary>
    public partial class GetUsersResult
    {

        /// <summary>
        /// One page of users.
        /// </summary>
        public PagedData<RequestorUser> PagedUsers { get; set; }

    }

}
