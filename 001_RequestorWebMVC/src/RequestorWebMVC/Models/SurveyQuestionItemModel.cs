namespace RequestorWebMVC.Models
{
    /// <summary>
    /// An item (answer or matrix row) of a survey question and what the user chose for it.
    /// OwnAnswer marks the item where the user writes an answer of his own (MyText).
    /// </summary>
    public class SurveyQuestionItemModel
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public string Text { get; set; }
        public bool OwnAnswer { get; set; }
        public bool? OwnAnswerIsSelected { get; set; }
        public string MyText { get; set; }
        public bool Selected { get; set; }
        /// <summary>The column chosen for this row of a matrix of radio buttons.</summary>
        public int? SelectedMatrixRadio { get; set; }
    }
}
