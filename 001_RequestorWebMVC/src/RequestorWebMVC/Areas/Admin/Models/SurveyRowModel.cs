namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// One row in the list of surveys.
    /// </summary>
    public class SurveyRowModel
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
