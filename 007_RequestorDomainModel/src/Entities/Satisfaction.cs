/*
 * Satisfaction survey configuration entity: the question, evaluation and metrics types, whether
 * and when to send it, what happens after filling, notification settings, and the options,
 * services and ticket results tied to it. Each option row supplies one answer choice, and filled
 * answers are kept per ticket and per ticket message.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class Satisfaction : EntityBase
    {
        [Key]
        public int Id { get; set; }
        public bool Disable { get; set; }
        public string Question { get; set; }
        public DateTime CreatedUtc { get; set; }
        public IconTypeEnum OptionType { get; set; }
        public SatisfactionEvaluationType Type { get; set; }
        public bool ShowSatisfactionInEmail { get; set; }
        /// <summary>
        /// Nullable, so a survey may have no question type set; ActionAfterFill below works the
        /// same way.
        /// </summary>
        public SatisfactionQuestionType? QuestionType { get; set; }
        public bool SendEmail { get; set; }
        /// <summary>
        /// Whole hours after ticket closure; nothing in this class limits the range.
        /// </summary>
        public int SendAfterClosureHours { get; set; }
        public bool SendAfterReopen { get; set; }
        public bool ShowFieldForComment { get; set; }
        public bool CanAddManually { get; set; }
        [MaxLength(256)]
        public string CommentLabel { get; set; }
        public bool CanUserEdit { get; set; }
        public ActionAfterFillEnum? ActionAfterFill { get; set; }
        public string RedirectUrl { get; set; }
        public string TextAfterFilling { get; set; }
        public string NotificationSubject { get; set; }
        public string NotificationTextInHtml { get; set; }
        /// <summary>
        /// A single free-text column; nothing here splits or checks the addresses in it.
        /// </summary>
        public string Emails { get; set; }
        public bool ManagerEmail { get; set; }
        public bool SolverEmail { get; set; }
        public bool NotitificationOnlyFor { get; set; }
        public SatisfactionMetricsEnum MetricsType { get; set; }
        public bool RequeiredCommentForSelectedSatisfaction { get; set; }
        public bool DisableLinkForOperator { get; set; }
        public virtual ICollection<Service> Services { get; set; }
        public virtual ICollection<SatisfactionOption> SatisfactionOptions { get; set; }
        public virtual ICollection<TicketSatisfaction> TicketSatisfactions { get; set; }
        public virtual ICollection<TicketMessageSatisfaction> TicketMessageSatisfactions { get; set; }
    }
}
