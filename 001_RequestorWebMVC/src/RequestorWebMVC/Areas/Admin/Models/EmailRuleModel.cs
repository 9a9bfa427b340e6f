/*
 * Converts an e-mail rule between its form and the EmailRule entity, in both directions.
 * ConvertToEmailRule flattens every condition tree into one list and keeps only posted mailbox ids
 * that GetServiceMailboxes still returns. ConvertToEmailRuleModel rebuilds the trees from the
 * parentless conditions and intersects the stored mailbox ids with the same list. Both directions
 * therefore drop mailboxes the service no longer knows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Form of an e-mail rule: the mailboxes it applies to, its conditions and its actions.
    /// </summary>
    public class EmailRuleModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Disable { get; set; }

        public bool StopProcessingOtherRules { get; set; }

        public List<int> SelectedMailboxes { get; set; }

        public List<SelectListItem> Mailboxes { get; set; }

        public List<EmailRuleConditionModel> ConditionsModel { get; set; }

        public bool ActionIgnoreEmail { get; set; }

        public bool ActionIgnoreEmailAndReject { get; set; }

        public bool ActionForward { get; set; }

        public List<string> ForwardEmails { get; set; }

        public bool ActionReply { get; set; }

        /// <summary>
        /// The reply has its own subject (ReplySubject); otherwise no subject is stored.
        /// </summary>
        public bool? OwnSubject { get; set; }

        public string ReplySubject { get; set; }

        public string ReplyText { get; set; }

        public EmailRule ConvertToEmailRule(IServiceService serviceService)
        {
            // A form with no mailbox ticked posts no list. An empty list keeps Contains working,
            // and the rule then gets no mailboxes.
            var selectedMailboxes = SelectedMailboxes ?? new List<int>();
            // Each node is added before its children, so parents come first. For example,
            // top-level A with children A1 and A2, then top-level B, gives the list A, A1, A2, B,
            // with Index values 0, 0, 1, 1.
            var conditions = new List<EmailRuleCondition>();
            if (ConditionsModel != null)
            {
                // The position in the posted list becomes the condition's Index, which orders the
                // top-level conditions when the rule is loaded again.
                for (int index = 0; index < ConditionsModel.Count; index++)
                {
                    // The returned root is not kept here, because every node, root included,
                    // already sits in conditions.
                    ConditionsModel[index].ConvertToEmailRuleCondition(index, Id, conditions);
                }
            }

            // Conditions receives the flat list, nested nodes included, and not just the roots.
            return new EmailRule
            {
                Id = Id,
                Name = Name,
                Disable = Disable,
                StopProcessingOtherRules = StopProcessingOtherRules,
                ActionIgnoreEmail = ActionIgnoreEmail,
                ActionIgnoreEmailAndReject = ActionIgnoreEmailAndReject,
                ActionForward = ActionForward,
                ForwardEmailList = ForwardEmails,
                ActionReply = ActionReply,
                ReplySubject = OwnSubject == true ? ReplySubject : null,
                ReplyText = ReplyText,
                ServiceMailboxes = serviceService.GetServiceMailboxes().Where(wh => selectedMailboxes.Contains(wh.Id)).ToList(),
                Conditions = conditions
            };
        }

        /// <summary>
        /// OwnSubject is true only for a non-empty stored subject. An empty subject therefore
        /// reopens unticked and is saved as null again.
        /// </summary>
        public static EmailRuleModel ConvertToEmailRuleModel(EmailRule emailRule, IServiceService serviceService)
        {
            return new EmailRuleModel
            {
                Id = emailRule.Id,
                Name = emailRule.Name,
                Disable = emailRule.Disable,
                StopProcessingOtherRules = emailRule.StopProcessingOtherRules,
                ActionIgnoreEmail = emailRule.ActionIgnoreEmail,
                ActionIgnoreEmailAndReject = emailRule.ActionIgnoreEmailAndReject,
                ActionForward = emailRule.ActionForward,
                ForwardEmails = emailRule.ForwardEmailList,
                ActionReply = emailRule.ActionReply,
                OwnSubject = !string.IsNullOrEmpty(emailRule.ReplySubject),
                ReplySubject = emailRule.ReplySubject,
                ReplyText = emailRule.ReplyText,
                // Only stored mailboxes that still exist are selected.
                SelectedMailboxes = emailRule.ServiceMailboxes?.Select(sl => sl.Id).Intersect(serviceService.GetServiceMailboxes().Select(sl => sl.Id)).ToList(),
                // Only the top-level conditions; nested ones come through their parent's Children.
                ConditionsModel = emailRule.Conditions?.Where(wh => !wh.ParentEmailRuleConditionId.HasValue).OrderBy(or => or.Index).Select(EmailRuleConditionModel.ConvertToEmailRuleConditionModel).ToList()
            };
        }
    }
}
