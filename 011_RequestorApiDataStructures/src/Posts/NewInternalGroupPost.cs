/*
 * Holds the color, description and name of an internal group; UpdateInternalGroupPost inherits all
 * three.
 */
namespace RequestorApiDataStructures.Posts
{
    public class NewInternalGroupPost
    {
        public string Color { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }
    }
}
