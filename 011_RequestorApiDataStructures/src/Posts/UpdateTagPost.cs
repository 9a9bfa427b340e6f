/*
 * Holds tag fields keyed by Id; unlike the create shape, it has no Type.
 */
namespace RequestorApiDataStructures.Posts
{
    public class UpdateTagPost
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool? Static { get; set; }

        public string Color { get; set; }
    }
}
