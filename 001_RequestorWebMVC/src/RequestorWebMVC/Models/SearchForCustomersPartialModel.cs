/*
 * Carries one page of customer search results. It also holds the search text, paging counts,
 * whether more items follow and how long the search took.
 */
using System;
using System.Collections.Generic;
using Requestor.Application.Core.LuceneStuff;

namespace RequestorWebMVC.Models
{
    public class SearchForCustomersPartialModel
    {
        public string SearchText;
        public List<LuceneCustomers.SearchForCustomersResult> Customers;

        public int PageIndex;
        public int PageSize;
        public int TotalPages;
        public int TotalItems;
        public bool MoreItems;
        public TimeSpan Duration;
    }
}
