/*
 * Holds a time-tracking project's name, code, color, archive flag and description; the edit shape
 * inherits them.
 */
namespace RequestorApiDataStructures.Posts
{
    public class NewTrackTimeProjectPost
    {
        public string Name { get; set; }
        public string Code { get; set; }

        public string Color { get; set; }

        public bool IsArchived { get; set; }

        public string Description { get; set; }
    }
}
