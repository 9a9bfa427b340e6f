/*
 * Adds the group Id to the name, description and color inherited from NewInternalGroupPost.
 */
namespace RequestorApiDataStructures.Posts
{
    public class UpdateInternalGroupPost : NewInternalGroupPost
    {
        public int Id { get; set; }
    }
}
