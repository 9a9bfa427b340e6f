/*
 * Wraps one paged collection of GetTrackTimeRecordResult items for track-time listings.
 */
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    public class GetTrackTimeRecordsResult
    {
        public PagedData<GetTrackTimeRecordResult> PagedTrackTimeRecords { get; set; }
    }
}
