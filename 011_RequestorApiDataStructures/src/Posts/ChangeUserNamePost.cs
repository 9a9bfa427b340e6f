/*
 * Pairs a user provider key with a new user name.
 */
namespace RequestorApiDataStructures.Posts
{
    public class ChangeUserNamePost
    {
        public string UserProviderKey { get; set; }

        public string NewUserName { get; set; }
    }
}
