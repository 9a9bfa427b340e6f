using System;

namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Requestor.Domain.Model.Enumerations;

    /// <summary>
    /// Represents a CalendarSchedulerEventUnavailability Type
    /// </summary>
    public class CalendarSchedulerEventUnavailability : CalendarSchedulerEvent
    {
        #region properties
        /// <summary>
        /// Gets or sets a type
        /// </summary>
        public CalendarSchedulerRepresentationType? RepresentationType { get; set; }

        /// <summary>
        /// Gets or sets a user who will cover me
        /// </summary>
        [Column(TypeName = "varchar"), MaxLength(184)]
        public string RepresentationUserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets a user key
        /// </summary>
        [Column(TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets a user full name
        /// </summary>
        public string UserFullName { get; set; }

        #endregion
    }

}
