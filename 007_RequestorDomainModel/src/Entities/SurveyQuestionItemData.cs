/*
 * Entity Framework entity for one chosen item/column cell of a question answer, stored in the
 * SurveyQuestionItemData table. It is keyed by response, question, item and column, with an
 * optional free-text answer.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("SurveyQuestionItemData")]
    public class SurveyQuestionItemData : EntityBase
    {
        /// <summary>
        /// The first two key parts both name SurveyQuestionData, so together they form the
        /// composite foreign key to that answer row. The ForeignKey attributes on SurveyData and
        /// SurveyQuestion below reuse the same two columns. With all four parts in the key, each
        /// item/column pair is recorded at most once per question answer.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey("SurveyQuestionData")]
        public int SurveyQuestionId { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("SurveyQuestionData")]
        public int SurveyDataId { get; set; }

        [Key]
        [Column(Order = 2)]
        [ForeignKey("SurveyQuestionItem")]
        public int SurveyQuestionItemId { get; set; }

        [Key]
        [Column(Order = 3)]
        [ForeignKey("SurveyQuestionItemColumn")]
        public int SurveyQuestionItemColumnId { get; set; }

        #region NavigationProperties

        [ForeignKey("SurveyDataId")]
        public virtual SurveyData SurveyData { get; set; }

        [ForeignKey("SurveyQuestionId")]
        public virtual SurveyQuestion SurveyQuestion { get; set; }

        public virtual SurveyQuestionItem SurveyQuestionItem { get; set; }

        public virtual SurveyQuestionItemColumn SurveyQuestionItemColumn { get; set; }

        public virtual SurveyQuestionData SurveyQuestionData { get; set; }
        #endregion

        /// <summary>
        /// MyOwnTextAnswer is a nullable string outside the key, so it can be left empty.
        /// </summary>
        public string MyOwnTextAnswer { get; set; }
    }
}
