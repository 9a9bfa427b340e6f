using System;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A time record of a task as the task's time list (Tasks/_TaskTrackTimeRecords) shows it.
    /// </summary>
    public class TaskTrackTimeRecordModel
    {
        public int Id { get; set; }

        public string Description { get; set; }

        public long DurationInSecond { get; set; }

        public TimeSpan DurationTimeSpan
        {
            get { return TimeSpan.FromSeconds(DurationInSecond); }
        }
    }
}
