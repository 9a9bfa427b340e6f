using System.Collections.Generic;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Result of a survey evaluation: how many surveys were completed or not, and the answers per
    /// question.
    /// </summary>
    public class SurveyEvaluationModel
    {
        public int Completed { get; set; }

        public int Uncompleted { get; set; }

        public Survey Survey { get; set; }

        public List<SurveyForEvaluation> Questions { get; set; }
    }
}
