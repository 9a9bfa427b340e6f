/*
 * Entity Framework entity for one column of a survey question's item grid. It belongs to a
 * question through a required key and collects the item answers recorded in that column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SurveyQuestionItemColumn : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("SurveyQuestion")]
        public int SurveyQuestionId { get; set; }

        public int Index { get; set; }

        public virtual SurveyQuestion SurveyQuestion { get; set; }

        public string Text { get; set; }
        
        public virtual System.Collections.Generic.ICollection<SurveyQuestionItemData> SurveyQuestionItemData { get; set; }
    }
}
