/*
 * Entity Framework entity for one question in a survey, tied to its Survey by a required key. It
 * owns its answer items and item columns, and collects per-response answer rows in
 * SurveyQuestionData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class SurveyQuestion : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("Survey")]
        public int SurveyId { get; set; }
        public virtual Survey Survey { get; set; }

        public string QuestionText { get; set; }

        public string HelpText { get; set; }

        public bool Required { get; set; }

        public int Index { get; set; }

        /// <summary>
        /// DisplayType and NumberOfStars are nullable, unlike Type, so a question may carry
        /// neither.
        /// </summary>
        public SurveyDisplayEnum? DisplayType { get; set; }

        public SurveyQuestionTypeEnum Type { get; set; }

        public int? NumberOfStars { get; set; }

        public virtual ICollection<SurveyQuestionItem> QuestionItems { get; set; }

        public virtual ICollection<SurveyQuestionItemColumn> QuestionItemColumns { get; set; }
        
        public virtual ICollection<SurveyQuestionData> SurveyQuestionData { get; set; }
    }
}
