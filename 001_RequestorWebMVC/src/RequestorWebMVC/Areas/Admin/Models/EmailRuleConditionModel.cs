using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.EmailRules;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Editable form of an EmailRuleCondition. Children hold the nested and/or groups.
    /// </summary>
    public class EmailRuleConditionModel
    {
        public int Id { get; set; }

        /// <summary>
        /// 1 is AND, 2 is OR.
        /// </summary>
        public int AndOrOr { get; set; }

        /// <summary>
        /// An EmailRuleConditionFieldEnum value; -1 when no field is chosen.
        /// </summary>
        public int ConditionField { get; set; }

        /// <summary>
        /// An EmailRuleConditionOperatorEnum value.
        /// </summary>
        public int Operator { get; set; }

        public List<string> Values { get; set; }

        public List<EmailRuleConditionModel> Children { get; set; }

        public static EmailRuleConditionModel ConvertToEmailRuleConditionModel(EmailRuleCondition emailRuleCondition)
        {
            return new EmailRuleConditionModel
            {
                Id = emailRuleCondition.Id,
                AndOrOr = emailRuleCondition.IsAND ? 1 : 2,
                ConditionField = (int)emailRuleCondition.ConditionField,
                Operator = (int)emailRuleCondition.ConditionOperator,
                // Numbers are stored in ValueLong, text in ValueString.
                Values = emailRuleCondition.EmailRuleConditionValues?.Select(sl => sl.ValueLong.HasValue ? sl.ValueLong.Value.ToString() : sl.ValueString).ToList(),
                Children = emailRuleCondition.Children?.OrderBy(or => or.Index).Select(ConvertToEmailRuleConditionModel).ToList()
            };
        }

        /// <summary>
        /// Converts this condition and its subtree. Every node is also added to allConditions, so
        /// that the rule holds the whole tree and each node gets the rule's id.
        /// </summary>
        public EmailRuleCondition ConvertToEmailRuleCondition(int index, int emailRuleId, List<EmailRuleCondition> allConditions)
        {
            var field = (EmailRuleConditionFieldEnum)ConditionField;
            // Fields whose value is a number (attachment sizes and count) are stored in ValueLong.
            bool isNumber = EmailRuleDataSource.GetFieldTypeAndValue(ConditionField) == EmailRuleConditionValueTypeEnum.Spinner;

            var emailRuleCondition = new EmailRuleCondition
            {
                IsAND = AndOrOr == 1,
                Index = index,
                ConditionField = field,
                ConditionOperator = (EmailRuleConditionOperatorEnum)Operator,
                EmailRuleId = emailRuleId,
                EmailRuleConditionValues = Values?.Select(sl => isNumber
                    ? new EmailRuleConditionValue { ValueLong = Convert.ToInt64(sl) }
                    : new EmailRuleConditionValue { ValueString = sl }).ToList()
            };
            allConditions.Add(emailRuleCondition);

            emailRuleCondition.Children = Children?.Select((sl, childIndex) => sl.ConvertToEmailRuleCondition(childIndex, emailRuleId, allConditions)).ToList();

            return emailRuleCondition;
        }
    }
}
