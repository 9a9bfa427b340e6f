/*
 * Records one entry of tracked time on an imported ticket. It holds a description, a duration in
 * whole seconds, the author identity and the creation time.
 */
using System;

namespace Requestor.Application.Core.Import
{
    public class ImportTrackTime
    {
        public ImportTrackTime()
        {
        }

        public string Description;
        public long DurationInSeconds;
        public string UserID;
        public string UserName;
        public string UserFullName;
        public DateTime CreatedUTC;
    }
}
