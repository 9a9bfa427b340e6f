/*
 * Pairs a tag id with a user provider key.
 */
namespace RequestorApiDataStructures.Posts
{
    public class UserTagPost
    {
        public int TagId { get; set; }

        public string UserProviderKey { get; set; }
    }
}
