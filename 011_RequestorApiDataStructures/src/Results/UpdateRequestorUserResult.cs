using System;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// UpdateUser endpoint result
    /// </summary>
    public class UpdateRequestorUserResult
    {
        /// <summary>
        /// Update stamp after the change; null when none is reported.
        /// </summary>
        public DateTime? LastUpdatedUtc { get; set; }
    }

}
