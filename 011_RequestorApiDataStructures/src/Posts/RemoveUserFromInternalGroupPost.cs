/*
 * Pairs an internal group id with a user provider key.
 */
namespace RequestorApiDataStructures.Posts
{
    public class RemoveUserFromInternalGroupPost
    {
        public int InternalGroupId { get; set; }
        public string UserProviderKey { get; set; }
    }
}
