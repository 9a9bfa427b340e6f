/*
 * Entity Framework entity for one block of time logged against a task, with an optional
 * description.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TaskTrackTimeRecord : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("Task")]
        public int TaskId { get; set; }

        public virtual Task Task { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The duration is stored as whole seconds in a long, so 90 minutes is stored as 5400.
        /// </summary>
        public long DurationInSeconds { get; set; }
    }
}
