namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Generic API result structures. Every result should contain a success flag and optional string message
    /// </summary>
    public partial class ApiResult<T> : ApiResultEmpty where T : class
    {

        /// <summary>
        /// Null is a valid value for Data, so callers read Success and Message first rather than
        /// inferring failure from a missing payload.
        /// </summary>
        public T Data { get; set; }

    }

    public partial class ApiResultEmpty
    {
        /// <summary>
        /// Defaults to false, so a result that is never set reports failure.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Could be empty OK when <see cref="Success"/> is true or error when false
        /// </summary>        
        public string Message { get; set; }
    }

}
