/*
 * Holds one page of ticket search results for a partial view: the searching user, the query text,
 * paging counts, whether more items follow, and a duration.
 */
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Users;
using System;
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Models
{
    public class SearchForTicketsPartialModel
    {
        public MembershipUserR User;
        public string SearchText;
        public List<LuceneTickets.SearchForTicketsResult> Tickets;
        public int PageIndex;
        public int PageSize;
        public int TotalPages;
        public int TotalItems;
        public bool MoreItems; 
        public TimeSpan Duration;
    }
}
