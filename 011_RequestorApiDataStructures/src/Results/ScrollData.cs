/*
 * Holds one page of a scrolling search: the page index and size, the items, and an IsNextPage flag
 * that takes the place of a total count.
 */
using RequestorApiDataStructures.DataStructures;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Scrolling search data
    /// </summary>
    public class ScrollData<T> where T : class
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public bool IsNextPage { get; set; }
        public List<T> Items { get; set; }

    }

}
