/*
 * Links one ticket to a list of related ticket ids, with a single relation type shared by the
 * whole list.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.Posts
{
    public class AddRelatedTicketsPost
    {
        public int TicketId { get; set; }
        public List<int> RelatedTicketsIds { get; set; }

        public TicketRelationTypeEnum RelationType { get; set; }
    }
}
