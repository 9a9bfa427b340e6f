namespace Requestor.Domain.Model.Entities
{
    using Requestor.Domain.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Entity for operator positioning to own views from other department.
    /// </summary>
    public class View : EntityBase
    {
        /// <summary>
        /// Primary Key.
        /// </summary>
        [Key]
        public int ViewId { get; set; }

        /// <summary>
        /// All the tickets.
        /// </summary>
        public bool AllTickets { get; set; }

        /// <summary>
        /// Name of the View.
        /// </summary>
        [Required, MaxLength(256)]
        public string Title { get; set; }

        /// <summary>
        /// Selection of general base ticket set
        /// TicketRightTicketBoxes
        /// </summary>
        public BaseTicketSetEnum BaseTicketSet { get; set; }

        /// <summary>
        /// Foreign key to User for the 1st page (NavigationProperty) 
        /// </summary>
        [MaxLength(AppLimit.MaxAdUserNameOrSidLength), Column(TypeName = "varchar"), Index, ForeignKey("User")]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// If the View is visible for Operators.
        /// </summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// Draft filter.
        /// </summary>
        public bool Draft { get; set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        [MaxLength(AppLimit.MaxColorLength)]
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets the modified date UTC.
        /// </summary>
        /// <value>
        /// The modified date UTC.
        /// </value>
        public DateTime ModifiedDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the view group id.
        /// </summary>
        /// <value>
        /// The view group id.
        /// </value>
        [ForeignKey("ViewGroup")]
        public int ViewGroupId { get; set; }

        /// <summary>
        /// Gets or sets the view group.
        /// </summary>
        /// <value>
        /// The view group.
        /// </value>
        public virtual ViewGroup ViewGroup { get; set; }

        /// <summary>
        /// Link to the User.
        /// </summary>
        public virtual User User { get; set; }
        
        /// <summary>
        /// Link to the ViewUsers, the OperatorGroups that can see this View.
        /// </summary>
        public virtual ICollection<ViewUser> ViewUsers { get; set; }

        /// <summary>
        /// Link to the ViewRules that set the tickets visibility and contain the filter for tickets.
        /// </summary>
        public virtual ICollection<ViewRule> ViewRules { get; set; }

        /// <summary>
        /// Link to the DesktopViews.
        /// </summary>
        public virtual ICollection<DesktopView> DesktopViews { get; set; }
    }
}
