/*
 * Wraps SearchTicket hits in ScrollData, so clients page forward using IsNextPage.
 */
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// SearchTickets result
    /// </summary>
    public partial class SearchTicketsResult
    {
        public ScrollData<SearchTicket> Tickets { get; set; }
    }

}
