/*
 * Reuses every time-record field from NewTrackTimeRecordPost and adds the record Id.
 */
namespace RequestorApiDataStructures.Posts
{
    public class EditTrackTimeRecordPost : NewTrackTimeRecordPost
    {
        public int Id { get; set; }
    }
}
