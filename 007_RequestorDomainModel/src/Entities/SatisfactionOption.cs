/*
 * One answer option of a satisfaction survey, with display text, result text, an icon, a numeric
 * value and per-option notification and comment flags.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SatisfactionOption : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Non-nullable, so every option belongs to exactly one survey.
        /// </summary>
        [ForeignKey("Satisfaction")]
        public int SatisfactionId { get; set; }
        [MaxLength(256)]
        public string Text { get; set; }
        public string TextResult { get; set; }
        public byte[] Icon { get; set; }
        [MaxLength(10)]
        public string IconUrlHash { get; set; }
        /// <summary>
        /// Value is a double and Index orders options within a survey; neither is unique at the
        /// schema level.
        /// </summary>
        public double Value { get; set; }
        public int Index { get; set; }
        public bool SendNotification { get; set; }
        public bool RequireComment { get; set; }
        public IconTypeEnum Type { get; set; }
        public virtual Satisfaction Satisfaction { get; set; }
        public virtual ICollection<TicketMessageSatisfaction> TicketMessageSatisfactions { get; set; }
        public virtual ICollection<TicketSatisfaction> TicketSatisfactions { get; set; }
    }
}
