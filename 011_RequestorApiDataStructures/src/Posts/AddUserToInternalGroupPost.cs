/*
 * Names a user by provider key, an internal group, and a flag for access to others' tickets.
 */
namespace RequestorApiDataStructures.Posts
{
    public class AddUserToInternalGroupPost
    {
        public int InternalGroupId { get; set; }
        public string UserProviderKey { get; set; }
        public bool CanAccessOthersTickets { get; set; }
    }
}
