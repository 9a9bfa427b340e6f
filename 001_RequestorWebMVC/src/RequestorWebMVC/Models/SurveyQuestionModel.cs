using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A survey question and its answer: stars (SelectedNumberOfStars), text (AnswerText), one
    /// item (SelectedId), several items (QuestionItems' Selected), one column for each item
    /// (QuestionItems' SelectedMatrixRadio) or several (SelectedMatrix, cell by cell as in
    /// MatrixIds), as Type says.
    /// </summary>
    public class SurveyQuestionModel
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public SurveyQuestionTypeEnum Type { get; set; }
        public SurveyDisplayEnum? DisplayType { get; set; }
        public bool Required { get; set; }
        public string QuestionText { get; set; }
        public string HelpText { get; set; }
        public int? NumberOfStars { get; set; }
        public int? SelectedNumberOfStars { get; set; }
        public string AnswerText { get; set; }
        public int? SelectedId { get; set; }
        public List<SurveyQuestionItemModel> QuestionItems { get; set; }
        public List<SurveyQuestionItemColumnModel> QuestionItemColumns { get; set; }
        /// <summary>The item and column of each cell of a matrix of check boxes ([item][column]).</summary>
        public SurveyMatrixCheckboxModel[][] MatrixIds { get; set; }
        /// <summary>The checked cells of a matrix of check boxes ([item][column]).</summary>
        public bool[][] SelectedMatrix { get; set; }
    }
}
