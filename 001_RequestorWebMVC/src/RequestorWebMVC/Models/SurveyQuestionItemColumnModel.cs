namespace RequestorWebMVC.Models
{
    /// <summary>A column of a matrix survey question.</summary>
    public class SurveyQuestionItemColumnModel
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public string Text { get; set; }
    }
}
