namespace RequestorApiDataStructures.Results
{
    
    /// <summary>
    /// Result from ValidateEmailKey endpoint
    /// </summary>
    public partial class ChangePasswordValidateEmailKeyResult
    {
        /// <summary>
        /// Holds the name of the user the validated email key belongs to.
        /// </summary>
        public string FullName { get; set; }

        public string UserName { get; set; }
    }

}
