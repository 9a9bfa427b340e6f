/*
 * Extends each per-ticket time row with the operator's provider key and name parts. An operator
 * row therefore carries every TicketTimeRow field as well.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    public class StatisticsTicketOperatorTimeResult
    {
        public List<TicketOperatorTimeRow> TicketOperatorTimes { get; set; }

        public class TicketOperatorTimeRow : StatisticsTicketTimeResult.TicketTimeRow
        {
            public string UserProviderKey { get; set; }
            public string FullName { get; set; }
            public string FirstName { get; set; }
            public string MiddleName { get; set; }
            public string LastName { get; set; }
        }
    }
}
