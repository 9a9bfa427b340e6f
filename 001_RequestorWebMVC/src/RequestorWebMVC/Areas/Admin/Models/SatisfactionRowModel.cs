namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// One row in the list of satisfaction surveys; Name is the survey's question text.
    /// </summary>
    public class SatisfactionRowModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Enable { get; set; }
    }
}
