/*
 * Pairs a user provider key with an approval flag and has no logic.
 */
namespace RequestorApiDataStructures.Posts
{
    public class AllowLogonPost
    {
        public string UserProviderKey { get; set; }
        public bool IsApproved { get; set; }
    }
}
