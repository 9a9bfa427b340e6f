/*
 * Pairs a ticket id with a list of product item ids.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class TicketProductItemPost
    {
        public int TicketId { get; set; }
        public List<int> ProductItemIds { get; set; }
    }
}
