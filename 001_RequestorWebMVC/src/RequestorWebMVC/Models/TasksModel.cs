using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// The tasks box (Tasks/_Tasks): the open tasks of the chosen source, and the completed ones,
    /// whose count always shows and whose table shows when IncludeCompleted is posted
    /// (LoadTasksCompleted). 010's _Tasks and _TasksCompleted views read it.
    /// </summary>
    public class TasksModel
    {
        public int? CategoryId { get; set; }

        public TaskSourceEnum SourceType { get; set; }

        [Display(Name = "Show completed")]
        public bool IncludeCompleted { get; set; }

        /// <summary>
        /// Number of completed tasks of the source.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// The tasks the table partial lists: the open ones, or the completed ones.
        /// </summary>
        public List<Task> Tasks { get; set; }
    }
}
