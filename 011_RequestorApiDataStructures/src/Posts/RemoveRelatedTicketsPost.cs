/*
 * Names a ticket and a list of related ticket ids; unlike the add shape, it carries no relation
 * type.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class RemoveRelatedTicketsPost
    {
        public int TicketId { get; set; }
        public List<int> RelatedTicketsIds { get; set; }
    }
}
