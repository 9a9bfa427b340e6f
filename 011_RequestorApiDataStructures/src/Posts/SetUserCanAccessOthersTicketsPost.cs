/*
 * Has the same three fields as AddUserToInternalGroupPost, declared separately rather than
 * inherited.
 */
namespace RequestorApiDataStructures.Posts
{
    public class SetUserCanAccessOthersTicketsPost
    {
        public int InternalGroupId { get; set; }
        public string UserProviderKey { get; set; }
        public bool CanAccessOthersTickets { get; set; }
    }
}
