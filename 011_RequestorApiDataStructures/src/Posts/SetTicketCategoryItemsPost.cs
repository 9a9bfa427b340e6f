/*
 * Names a ticket, one category and a list of item ids within that category.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class SetTicketCategoryItemsPost
    {
        public int TicketId { get; set; }

        public int CategoryId { get; set; }

        public List<int> CategoryItemsIds { get; set; }
    }
}
