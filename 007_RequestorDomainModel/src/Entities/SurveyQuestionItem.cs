/*
 * Entity Framework entity for one answer option of a survey question. It links to its question
 * through the SurveyFieldId key, whose navigation property is named SurveyField but is typed
 * SurveyQuestion.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SurveyQuestionItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// The ForeignKey attribute names the SurveyField navigation below, which ties this int to
        /// SurveyQuestion.
        /// </summary>
        [ForeignKey("SurveyField")]
        public int SurveyFieldId { get; set; }

        public int Index { get; set; }

        public virtual SurveyQuestion SurveyField { get; set; }

        public string Text { get; set; }

        public bool OwnAnswer { get; set; }

        public bool? IsSelected { get; set; }

        public virtual System.Collections.Generic.ICollection<SurveyQuestionItemData> SurveyQuestionItemData { get; set; }
    }
}
