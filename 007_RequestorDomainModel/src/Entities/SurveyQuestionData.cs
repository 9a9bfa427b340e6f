/*
 * Entity Framework entity for one question's answer within one survey response, stored in the
 * SurveyQuestionData table. Answers to the question's individual items hang off it as
 * SurveyQuestionItemData rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("SurveyQuestionData")]
    public class SurveyQuestionData : EntityBase
    {
        /// <summary>
        /// The key (SurveyQuestionId, SurveyDataId) allows one answer row per question per
        /// response. NumberOfStars and Text are both optional.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey("SurveyQuestion")]
        public int SurveyQuestionId { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("SurveyData")]
        public int SurveyDataId { get; set; }

        public int? NumberOfStars { get; set; }

        public string Text { get; set; }

        #region NavigationProperties
        public virtual SurveyData SurveyData { get; set; }

        public virtual SurveyQuestion SurveyQuestion { get; set; }

        public virtual System.Collections.Generic.ICollection<SurveyQuestionItemData> SurveyQuestionItemData { get; set; }
        #endregion
    }
}
