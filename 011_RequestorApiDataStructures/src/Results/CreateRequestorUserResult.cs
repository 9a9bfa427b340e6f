using System;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for CreateRequestorUser endpoint
    /// </summary>
    public class CreateRequestorUserResult
    {

        /// <summary>
        /// Key that other results use to refer to this user.
        /// </summary>
        public string UserProviderKey { get; set; }
        public DateTime? LastUpdatedUtc { get; set; }
    }

}
