namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for Check username
    /// </summary>
    public partial class CheckUserNameResult
    {
        /// <summary>
        /// True means the user name is free to take.
        /// </summary>
        public bool DoesNotExist { get; set; }
        /// <summary>
        /// Text explaining the outcome of the check.
        /// </summary>
        public string Message { get; set; }
    }

}
