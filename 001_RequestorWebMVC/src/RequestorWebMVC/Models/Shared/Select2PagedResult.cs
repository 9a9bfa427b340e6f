using System.Collections.Generic;

namespace RequestorWebMVC.Models.Shared
{
    /// <summary>
    /// One page of select2 results with the paging the client asked for and the total count, so it
    /// can tell whether more pages follow.
    /// </summary>
    public class Select2PagedResult
    {
        public int PageNum { get; set; }
        public int PageSize { get; set; }
        public int Total { get; set; }
        public List<Select2Result> Results { get; set; }
    }
}
