namespace RequestorWebMVC.Models.Shared
{
    /// <summary>
    /// The paging, sorting and search parameters jqGrid posts with each data request; filters holds
    /// the search rules as jqGrid's JSON (see JqGridFiltersHelper).
    /// </summary>
    public class JqGridViewModel
    {
        public int page { get; set; }
        public int rows { get; set; }
        public string sidx { get; set; }
        public string sord { get; set; }
        public bool _search { get; set; }
        public string filters { get; set; }
    }
}
