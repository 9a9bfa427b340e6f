namespace Requestor.Domain.Model.Entities
{
    using Requestor.Domain.Model.Enumerations;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Web notification setting of a user (UserDetail).
    /// </summary>
    public class UserWebNotification : EntityBase
    {
        /// <summary>
        /// Gets or sets the user provider key, related user from AD.
        /// </summary>
        /// <value>
        /// The user provider key.
        /// </value>
        [Key, ForeignKey("UserDetail"), MaxLength(AppLimit.MaxAdUserNameOrSidLength), Column(Order = 0, TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets the notification resource.
        /// </summary>
        /// <value>
        /// The notification resource.
        /// </value>
        [Key, Column(Order = 1)]
        public int NotificationResourceValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="UserWebNotification"/> is send.
        /// </summary>
        /// <value>
        ///   <c>true</c> if send; otherwise, <c>false</c>.
        /// </value>
        public bool Send { get; set; }

        // navigation properties
        public virtual UserDetail UserDetail { get; set; }

        /// <summary>
        /// Gets or sets the notification resource.
        /// </summary>
        /// <value>
        /// The notification resource.
        /// </value>
        public WebNotificationResourceEnum NotificationResource
        {
            // The cast does not check the value: an int with no matching enum member comes back as
            // that raw number instead of throwing.
            get { return (WebNotificationResourceEnum)NotificationResourceValue; }
            // Writes go to NotificationResourceValue, the key column, so setting this on a tracked
            // entity changes its key, which EF rejects.
            set { NotificationResourceValue = (int)value; }
        }
    }
}
