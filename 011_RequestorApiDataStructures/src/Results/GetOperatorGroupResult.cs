namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetOperatorGroup endpoint: one operator group with the keys of its users.
    /// </summary>
    public class GetOperatorGroupResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// UserProviderKey of each member.
        /// </summary>
        public string[] Users { get; set; }
    }
}
