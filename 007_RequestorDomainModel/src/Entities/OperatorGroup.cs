namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Net;

    /// <summary>
    /// Group of operators. Used for routing Tickets and other things.
    /// </summary>
    public class OperatorGroup : EntityBase
    {
        /// <summary>
        /// Primary key.
        /// </summary>        
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Required, MaxLength(256), Index]
        public string Name { get; set; }

        /// <summary>
        /// Operator Group description.
        /// </summary>        
        public string Description { get; set; }

        /// <summary>
        /// Color of the label (used for Labeling Contextual Categories and Operator Groups).
        /// </summary>        
        [MaxLength(AppLimit.MaxColorLength)]
        public string Color { get; set; }

        // Navigation properties ******************************************************

        /// <summary>
        /// Gets or sets the users.
        /// </summary>
        /// <value>
        /// The users.
        /// </value>
        public virtual ICollection<OperatorGroupUser> Users { get; set; }

        /// <summary>
        /// Gets or sets the services.
        /// </summary>
        /// <value>
        /// The services.
        /// </value>
        public virtual ICollection<Service> Services { get; set; }

        /// <summary>
        /// Gets or sets the approval item approvings.
        /// </summary>
        /// <value>
        /// The service operator groups.
        /// </value>
        public virtual ICollection<ServiceOperatorGroup> ServiceOperatorGroups { get; set; }

        /// <summary>
        /// Gets or sets the approval item approvings.
        /// </summary>
        /// <value>
        /// The service operator groups.
        /// </value>
        public virtual ICollection<ApprovalItemApproving> ApprovalItemApprovings { get; set; }

        /// <summary>
        /// Gets or sets the predefined replies.
        /// </summary>
        /// <value>
        /// The predefined replies.
        /// </value>
        public virtual ICollection<PredefinedReply> PredefinedReplies { get; set; }

        /// <summary>
        /// Gets or sets the mailboxes.
        /// </summary>
        /// <value>
        /// The mailboxes.
        /// </value>
        public virtual ICollection<Folder> Folders { get; set; }

        /// <summary>
        /// Gets or sets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        public virtual ICollection<KbCategory> KbCategories { get; set; }

        /// <summary>
        /// Gets or sets the notifications.
        /// </summary>
        /// <value>
        /// The notifications.
        /// </value>
        public virtual ICollection<InternalNotification> InternalNotifications { get; set; }

        /// <summary>
        /// Gets or sets the requestor modules.
        /// </summary>
        /// <value>
        /// The requestor modules.
        /// </value>
        public virtual ICollection<RequestorModule> RequestorModules { get; set; }

        /// <summary>
        /// Gets or sets the calendar schedulers.
        /// </summary>
        /// <value>
        /// The calendar schedulers.
        /// </value>
        public virtual ICollection<CalendarScheduler> CalendarSchedulers { get; set; }

        /// <summary>
        /// Gets or sets the dashboard.
        /// </summary>
        /// <value>
        /// The dashboard.
        /// </value>
        public virtual ICollection<Dashboard> Dashboards { get; set; }

        /// <summary>
        /// Gets or sets the articles.
        /// </summary>
        /// <value>
        /// The articles.
        /// </value>
        public virtual ICollection<KbArticle> Articles { get; set; }

        /// <summary>
        /// Gets or sets the chat profiles.
        /// </summary>
        /// <value>
        /// The chat profiles.
        /// </value>
        public virtual ICollection<ChatProfile> ChatProfiles { get; set; }

        /// <summary>
        /// Gets or sets the automatic ticket assignments.
        /// </summary>
        /// <value>
        /// The automatic ticket assignments.
        /// </value>
        public virtual ICollection<AutomaticTicketAssignment> AutomaticTicketAssignments { get; set; }

        /// <summary>
        /// Navigation collection; EF fills it only when loaded, and no constructor initializes it
        /// here, so it can be null on a new instance.
        /// </summary>
        public virtual ICollection<ViewGroup> ViewGroups { get; set; }

        /// <summary>
        /// Navigation collection, also left uninitialized, so check for null before adding to it on
        /// a freshly created group.
        /// </summary>
        public virtual ICollection<OperatorGroupAccessToCustomerGroup> OperatorGroupAccessToCustomerGroups { get; set; }

        /// <summary>
        /// Gets or sets the effective time categories.
        /// </summary>
        /// <value>
        /// The effective time categories.
        /// </value>
        public virtual ICollection<TaskCategory> TaskCategories { get; set; }

        /// <summary>
        /// Gets or sets the custom forms.
        /// </summary>
        /// <value>
        /// The custom forms.
        /// </value>
        public virtual ICollection<CustomForm> CustomForms { get; set; }

        /// <summary>
        /// Gets or sets the automation event actions.
        /// </summary>
        /// <value>
        /// The automation event actions.
        /// </value>
        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }

        /// <summary>
        /// Gets or sets the ad user group.
        /// </summary>
        /// <value>
        /// The ad user group.
        /// </value>
        public virtual AdUserGroup AdUserGroup { get; set; }

        /// <summary>
        /// Gets the name with icon.
        /// </summary>
        /// <value>
        /// The name with icon.
        /// </value>
        [NotMapped]
        public string NameWithIcon
        {
            // Builds an HTML fragment for display; it is NotMapped, so it is recomputed on every
            // read and never stored. Name and Color are HTML-encoded because both land inside
            // markup, e.g. a name "R&D" is emitted as "R&amp;D".
            get
            {
                // Reading AdUserGroup may trigger a lazy-load query while the entity is attached
                // to a live context; a null value means the group is not linked to a cached AD
                // group.
                if (AdUserGroup == null)
                {
                    // Plain operator group: placeholder {0} is the encoded name and {1} the
                    // encoded color, used as the icon's CSS color. A null Name or Color renders as
                    // empty text.
                    return string.Format("<i class='fas fa-users' style='color:{1}'></i><span> {0}</span>", WebUtility.HtmlEncode(this.Name),
                        WebUtility.HtmlEncode(this.Color));
                }
                else
                {
                    // Group linked to an AD group: the group's Domain goes into the icon tooltip
                    // via {2}. A null Domain gives an empty title attribute rather than an
                    // exception.
                    return string.Format(
                        "<i class='fab fa-windows fa-fw' title='{2}' style='color:{1}'></i><span> {0}</span>", WebUtility.HtmlEncode(this.Name),
                        WebUtility.HtmlEncode(this.Color), WebUtility.HtmlEncode(this.AdUserGroup.Domain));
                }
            }
        }
    }
}
