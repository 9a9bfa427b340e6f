/*
 * Carries one page of user search results. It also holds the search text, paging counts, whether
 * more items follow and how long the search took.
 */
using System;
using Requestor.Application.Core.LuceneStuff;
using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    public class SearchForUsersPartialModel
    {
        public string SearchText;
        public List<LuceneUsers.SearchForUsersResult> Users;

        public int PageIndex;
        public int PageSize;
        public int TotalPages;
        public int TotalItems;
        public bool MoreItems;
        public TimeSpan Duration;
    }
}
