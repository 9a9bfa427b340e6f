/*
 * Reuses every project field from NewTrackTimeProjectPost and adds the project Id.
 */
namespace RequestorApiDataStructures.Posts
{
    public class EditTrackTimeProjectPost : NewTrackTimeProjectPost
    {
        public int Id { get; set; }
    }
}
