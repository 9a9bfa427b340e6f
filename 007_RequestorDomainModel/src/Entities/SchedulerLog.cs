namespace Requestor.Domain.Model.Entities
{
    using Requestor.Domain.Model.Enumerations;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Keeps track of last actions made by internal schedulers
    /// </summary>
    public class SchedulerLog : EntityBase
    {
        /// <summary>
        /// Primary Key.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public SchedulerLogTypeEnum SchedulerLogType { get; set; }

        /// <summary>
        /// Gets or sets the last run UTC.
        /// </summary>
        /// <value>
        /// The last run UTC.
        /// </value>
        public DateTime? LastRunUTC { get; set; }

        /// <summary>
        /// Gets or sets the last result.
        /// </summary>
        /// <value>
        /// The last result.
        /// </value>
        public string LastResult { get; set; }

        /// <summary>
        /// Gets or sets the last duration.
        /// </summary>
        /// <value>
        /// The last duration.
        /// </value>
        public TimeSpan? LastDuration { get; set; }

        /// <summary>
        /// Gets or sets the items processed.
        /// </summary>
        /// <value>
        /// The items processed.
        /// </value>
        public int ItemsProcessed { get; set; }

        /// <summary>
        /// Gets or sets the counter.
        /// </summary>
        /// <value>
        /// The counter.
        /// </value>
        public int RunCount { get; set; }
    }
}
