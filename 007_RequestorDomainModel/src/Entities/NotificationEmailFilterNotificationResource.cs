namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Requestor.Domain.Model.Enumerations;

    /// <summary>
    /// Represents a selected notification resource 
    /// </summary>
    public class NotificationEmailFilterNotificationResource : EntityBase
    {
        /// <summary>
        /// Gets or sets a notification filter Identifier for the current selected resource
        /// </summary>
        [ForeignKey(nameof(NotificationEmailFilter))]
        [Key, Column(Order = 0)]
        public int NotificationEmailFilterId { get; set; }

        /// <summary>
        /// Gets or sets a resource Type
        /// </summary>
        [Key, Column(Order = 1)]
        public NotificationResourceEnum Resource { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a notification filter for the current selected resource
        /// </summary>
        public virtual NotificationEmailFilter NotificationEmailFilter { get; set; }
        #endregion
    }
}
