/*
 * Reports the Id and optional last-update UTC timestamp of each track-time record touched by an
 * edit, as a list of nested row objects.
 */
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// EditTrackTimerRecord endpoint result
    /// </summary>
    public partial class EditTrackTimerRecordResult
    {

        public List<EditTrackTimerRecordRow> TrackTimeRecords { get; set; }

        public class EditTrackTimerRecordRow
        {
            public int Id { get; set; }
            public DateTime? LastUpdatedUtc { get; set; }
        }

    }
}
