namespace RequestorWebMVC.Models
{
    /// <summary>One cell of a matrix of check boxes: the question item (row) and the column.</summary>
    public class SurveyMatrixCheckboxModel
    {
        public int QuestionId { get; set; }
        public int ColumnId { get; set; }
    }
}
