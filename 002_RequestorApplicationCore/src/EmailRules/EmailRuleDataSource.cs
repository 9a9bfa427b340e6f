/*
 * Builds the drop-down items for the email rule editor: the condition fields, whether a field's
 * value is a number or text, and the operators that fit the field. GetFieldTypeAndValue and
 * GetRuleOperatorValues share one split of field ids, with 12 to 14 numeric and the rest text, so
 * the two must keep the same ranges. Each item's Value is the enum's integer written as a string.
 * An item is marked Selected when that integer equals the passed selection, so a null selection
 * marks none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Interfaces;
using System.Web.Mvc;

namespace Requestor.Application.Core.EmailRules
{
    public static class EmailRuleDataSource
    {
        #region rule field + value 

        /// <summary>
        /// Vrati List GroupedSelectListItem s rule hodnotami
        /// </summary>
        /// <returns></returns>
        public static List<GroupedSelectListItem> GetRuleFieldValuesForSelect2(int? selectedValue)
        {
            // One item per EmailRuleConditionFieldEnum value, in the order Enum.GetValues returns
            // them, which is by value.
            List<GroupedSelectListItem> result = new List<GroupedSelectListItem>();

            foreach (EmailRuleConditionFieldEnum e in Enum.GetValues(typeof(EmailRuleConditionFieldEnum)))
            {
                // Text comes from Languages.GetText for the enum member, and every item sits in
                // the single Standard group.
                result.Add(new GroupedSelectListItem()
                {
                    Text = Languages.GetText((Enum)e),
                    Value = ((int)e).ToString(),
                    Selected = (int)e == selectedValue,
                    GroupName = LocalizationRes.ViewRuleGroupStandard,
                    GroupKey = "Standard",                    
                });
            }

            return result;
        }

        /// <summary>
        /// Rule ids 12 to 14 (the attachment sizes and count) take a number. Every other id,
        /// including unknown ones, takes free text.
        /// </summary>
        public static EmailRuleConditionValueTypeEnum GetFieldTypeAndValue(int RuleId)
        {
            //Zvolené pravidlo function
            if (RuleId >= 12 && RuleId <= 14)
            {
                // These same ids get the numeric comparison operators in GetRuleOperatorValues.
                return EmailRuleConditionValueTypeEnum.Spinner;
            }

            return EmailRuleConditionValueTypeEnum.Textbox;
        }

        /// <summary>
        /// Vrati list s kontrolou protoze v mobilni verzi se nemuze pouzit select2
        /// </summary>
        /// <returns></returns>
        public static List<SelectListItem> GetRuleOperatorValues(EmailRuleConditionFieldEnum rule, int? selectedOperator)
        {
            List<SelectListItem> result = new List<SelectListItem>();
            // The operator list depends only on the integer value of rule.
            int ruleValue = (int)rule;

            // Text fields 1 to 11 get six operators: Is, IsNot, Contains, DoesNotContain,
            // BeginsWith and EndsWith.
            if (ruleValue >= 1 && ruleValue <= 11)
            {
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.Is), Value = ((int)EmailRuleConditionOperatorEnum.Is).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.Is) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.IsNot), Value = ((int)EmailRuleConditionOperatorEnum.IsNot).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.IsNot) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.Contains), Value = ((int)EmailRuleConditionOperatorEnum.Contains).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.Contains) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.DoesNotContain), Value = ((int)EmailRuleConditionOperatorEnum.DoesNotContain).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.DoesNotContain) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.BeginsWith), Value = ((int)EmailRuleConditionOperatorEnum.BeginsWith).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.BeginsWith) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.EndsWith), Value = ((int)EmailRuleConditionOperatorEnum.EndsWith).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.EndsWith) == selectedOperator });
            }
            else if (ruleValue >= 12 && ruleValue <= 14)
            {
                // Numeric fields 12 to 14 get Is, IsNot, IsGreaterThan and IsLessThan. For
                // example, field 13 with selectedOperator equal to the IsGreaterThan value marks
                // the third item as selected.
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.Is), Value = ((int)EmailRuleConditionOperatorEnum.Is).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.Is) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.IsNot), Value = ((int)EmailRuleConditionOperatorEnum.IsNot).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.IsNot) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.IsGreaterThan), Value = ((int)EmailRuleConditionOperatorEnum.IsGreaterThan).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.IsGreaterThan) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.IsLessThan), Value = ((int)EmailRuleConditionOperatorEnum.IsLessThan).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.IsLessThan) == selectedOperator });
            }
            else
            {
                // Any other id, including 0 or one outside the enum, gets only Is and IsNot.
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.Is), Value = ((int)EmailRuleConditionOperatorEnum.Is).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.Is) == selectedOperator });
                result.Add(new SelectListItem() { Text = Languages.GetText((Enum)EmailRuleConditionOperatorEnum.IsNot), Value = ((int)EmailRuleConditionOperatorEnum.IsNot).ToString(), Selected = ((int)EmailRuleConditionOperatorEnum.IsNot) == selectedOperator });
            }

            return result;
        }

        #endregion
    }
}
