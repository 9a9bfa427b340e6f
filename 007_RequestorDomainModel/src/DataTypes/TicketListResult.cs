using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// One row of a ticket list: the ticket with the counts and sums the list shows beside it.
    /// Filled by projections in the ticket repository; member names are used as sort keys.
    /// </summary>
    public class TicketListResult
    {
        public Ticket ticket { get; set; }

        /// <summary>
        /// True when the user has not read the ticket yet.
        /// </summary>
        public bool unread { get; set; }

        public int userMessagesCount { get; set; }

        public int attachmentsCount { get; set; }

        public int relatedTicketsCount { get; set; }

        /// <summary>
        /// True when the ticket has an approval.
        /// </summary>
        public bool approval { get; set; }

        public int stickyNotesCount { get; set; }

        public long? trackTimeSumInSeconds { get; set; }

        public long? taskTrackTimeSumInSeconds { get; set; }

        public int votesCount { get; set; }

        public List<TicketTag> ticketTags { get; set; }

        /// <summary>
        /// Tags of the submitter and of the ticket's customer.
        /// </summary>
        public List<Tag> userAndCustomerTags { get; set; }

        public List<ProductForTicketListResult> products { get; set; }

        public List<ProductCategoryForTicketListResult> productsCategories { get; set; }
    }

    /// <summary>
    /// A product of a ticket as shown in the ticket list.
    /// </summary>
    public class ProductForTicketListResult
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }

        public string FontIcon { get; set; }

        public bool HasImage { get; set; }
    }

    /// <summary>
    /// The category of a product of a ticket as shown in the ticket list.
    /// </summary>
    public class ProductCategoryForTicketListResult
    {
        public int? Id { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }
    }
}
