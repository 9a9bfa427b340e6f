/*
 * Reports the Id and optional last-update UTC timestamp of each new track-time record, as a list
 * of nested row objects.
 */
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for NewTrackTimerRecord endpoint
    /// </summary>
    public partial class NewTrackTimerRecordResult
    {

        public List<NewTrackTimerRecordResultRow> TrackTimeRecords { get; set; }

        public class NewTrackTimerRecordResultRow
        {
            public int Id { get; set; }
            public DateTime? LastUpdatedUtc { get; set; }
        }

    }
}
