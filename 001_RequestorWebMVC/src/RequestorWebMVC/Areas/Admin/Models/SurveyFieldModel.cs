using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// One question as posted by the survey editor: its texts, its answers (Answers) and, for a
    /// matrix, its columns (Values).
    /// </summary>
    public class SurveyFieldModel
    {
        public int Id { get; set; }

        public string Question { get; set; }

        public string HelpText { get; set; }

        public int Index { get; set; }

        public bool Required { get; set; }

        public int? NumberOfStars { get; set; }

        public SurveyDisplayEnum? DisplayType { get; set; }

        public List<SurveyFieldItemModel> Answers { get; set; }

        public List<SurveyFieldItemModel> Values { get; set; }
    }
}
