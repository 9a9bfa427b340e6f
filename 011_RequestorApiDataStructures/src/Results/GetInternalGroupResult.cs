namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetInternalGroup endpoint: one internal group with the keys of its users.
    /// </summary>
    public class GetInternalGroupResult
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
