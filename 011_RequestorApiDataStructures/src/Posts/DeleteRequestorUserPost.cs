/*
 * Names a user by provider key, together with a Force flag.
 */
namespace RequestorApiDataStructures.Posts
{
    public class DeleteRequestorUserPost
    {
        public string UserProviderKey { get; set; }
        public bool Force { get; set; }
    }
}
