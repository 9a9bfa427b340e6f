namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Form for creating a survey; only the name is asked, the rest is edited afterwards.
    /// </summary>
    public class SurveyNewModel
    {
        public string Name { get; set; }
    }
}
