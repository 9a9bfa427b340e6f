/*
 * Supplies the select-list data behind the chat-profile condition editor: which condition fields
 * can be picked, which comparison operators each field offers, and which kind of value input each
 * field uses. The field list comes from OrderedFieldValues, and its item values are the fields'
 * integer values. GetFieldOperatorValues and GetFieldTypeAndValue take that same integer and
 * switch on it, so a new field needs an entry in the property and may need a case in both
 * switches.
 */
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Core.ChatProfileAutomation
{
    public static class ChatProfileAutomationRuleDataSource
    {
        #region Properties

        /// <summary>
        /// Display order of the four condition fields; a fresh list is built on each read.
        /// </summary>
        private static List<ChatProfileAutomationEventConditionFieldEnum> OrderedFieldValues =>
        new List<ChatProfileAutomationEventConditionFieldEnum>()
        {
            ChatProfileAutomationEventConditionFieldEnum.IsUserAuthenticated,
            ChatProfileAutomationEventConditionFieldEnum.CountryCode,
            ChatProfileAutomationEventConditionFieldEnum.IpAddress,
            ChatProfileAutomationEventConditionFieldEnum.IsMobile,
        };

        #endregion

        #region Methods

        /// <summary>
        /// ruleId must have a value, since casting a null int? to the enum throws; every item goes
        /// into one group with the fixed key "Standard" and a localized display name.
        /// </summary>
        public static List<GroupedSelectListItem> GetRuleFieldValuesForSelect2(int? ruleId)
        {

            var list = new List<GroupedSelectListItem>();

            foreach (var field in OrderedFieldValues)
            {

                // Value holds the field's integer value as a decimal string, which is the form
                // GetFieldOperatorValues and GetFieldTypeAndValue expect back as RuleId.
                list.Add(new GroupedSelectListItem
                {
                    Text = Languages.GetText(field),
                    Selected = field == (ChatProfileAutomationEventConditionFieldEnum)ruleId,
                    GroupName = LocalizationRes.ViewRuleGroupStandard,
                    GroupKey = "Standard",
                    Value = ((int)field).ToString()
                });

            }

            return list;
        }

        /// <summary>
        /// operatorValue must have a value, because each Selected test casts it from int? to the
        /// operator enum and that cast throws on null; an operator not offered for the field leaves
        /// every item unselected.
        /// </summary>
        public static List<SelectListItem> GetFieldOperatorValues(int RuleId, int? operatorValue)
        {

            var operatorValues = new List<SelectListItem>();

            switch ((ChatProfileAutomationEventConditionFieldEnum)RuleId)
            {
                // Country code and IP address conditions compare against a list, so they offer
                // only IsInList and IsNotInList.
                case ChatProfileAutomationEventConditionFieldEnum.CountryCode:
                case ChatProfileAutomationEventConditionFieldEnum.IpAddress:

                    operatorValues.Add(new System.Web.Mvc.SelectListItem
                    {
                        Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.IsInList),
                        Value = ((int)ChatProfileAutomationEventConditionOperatorEnum.IsInList).ToString(),
                        Selected = ChatProfileAutomationEventConditionOperatorEnum.IsInList == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                    });

                    operatorValues.Add(new System.Web.Mvc.SelectListItem
                    {
                        Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.IsNotInList),
                        Value = ((int)ChatProfileAutomationEventConditionOperatorEnum.IsNotInList).ToString(),
                        Selected = ChatProfileAutomationEventConditionOperatorEnum.IsNotInList == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                    });

                    break;

                case ChatProfileAutomationEventConditionFieldEnum.IsUserAuthenticated:
                case ChatProfileAutomationEventConditionFieldEnum.IsMobile:

                    // Only IsMobile gets the equality operators ahead of Is and IsNot, so IsMobile
                    // yields four items (IsEqualTo, IsNotEqualTo, Is, IsNot) while
                    // IsUserAuthenticated yields just Is and IsNot.
                    if(RuleId == (int)ChatProfileAutomationEventConditionFieldEnum.IsMobile)
                    {
                        operatorValues.Add(new System.Web.Mvc.SelectListItem
                        {
                            Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.IsEqualTo),
                            Value = (((int)ChatProfileAutomationEventConditionOperatorEnum.IsEqualTo).ToString()),
                            Selected = ChatProfileAutomationEventConditionOperatorEnum.IsEqualTo == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                        });

                        // Appending string.Empty to the int produces the same decimal string as
                        // ToString in the other branches.
                        operatorValues.Add(new System.Web.Mvc.SelectListItem
                        {
                            Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.IsNotEqualTo),
                            Value = (int)ChatProfileAutomationEventConditionOperatorEnum.IsNotEqualTo + string.Empty,
                            Selected = ChatProfileAutomationEventConditionOperatorEnum.IsNotEqualTo == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                        });
                    }

                    operatorValues.Add(new System.Web.Mvc.SelectListItem
                    {
                        Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.Is),
                        Value = (int)ChatProfileAutomationEventConditionOperatorEnum.Is + string.Empty,
                        Selected = ChatProfileAutomationEventConditionOperatorEnum.Is == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                    });

                    operatorValues.Add(new System.Web.Mvc.SelectListItem
                    {
                        Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.IsNot),
                        Value = (int)ChatProfileAutomationEventConditionOperatorEnum.IsNot + string.Empty,
                        Selected = ChatProfileAutomationEventConditionOperatorEnum.IsNot == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                    });

                    break;

                // Any other integer, including one that matches no defined field, gets IsEqualTo
                // and IsNotEqualTo.
                default:

                    operatorValues.Add(new System.Web.Mvc.SelectListItem
                    {
                        Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.IsEqualTo),
                        Value = ((int)ChatProfileAutomationEventConditionOperatorEnum.IsEqualTo).ToString(),
                        Selected = ChatProfileAutomationEventConditionOperatorEnum.IsEqualTo == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                    });

                    operatorValues.Add(new System.Web.Mvc.SelectListItem
                    {
                        Text = Languages.GetText(ChatProfileAutomationEventConditionOperatorEnum.IsNotEqualTo),
                        Value = ((int)ChatProfileAutomationEventConditionOperatorEnum.IsNotEqualTo).ToString(),
                        Selected = ChatProfileAutomationEventConditionOperatorEnum.IsNotEqualTo == (ChatProfileAutomationEventConditionOperatorEnum)operatorValue
                    });


                    break;



            }



            return operatorValues;

        }

        /// <summary>
        /// Returns a new, empty list whatever field is passed.
        /// </summary>
        public static List<SelectListItem> GetFieldValuesById(ChatProfileAutomationEventConditionFieldEnum automationField)
        {

            var list = new List<SelectListItem>();

            return list;

        }

        /// <summary>
        /// RuleId is cast without a range check, so any integer is accepted; values that match no
        /// case fall to the default.
        /// </summary>
        public static ChatProfileAutomationEventConditionValueTypeEnum GetFieldTypeAndValue(int RuleId)
        {

            switch ((ChatProfileAutomationEventConditionFieldEnum)RuleId)
            {
                //country or ip
                case ChatProfileAutomationEventConditionFieldEnum.CountryCode:
                case ChatProfileAutomationEventConditionFieldEnum.IpAddress:
                    return ChatProfileAutomationEventConditionValueTypeEnum.TextBoxList;

                // Although both are offered Is and IsNot above, IsUserAuthenticated uses a
                // drop-down and IsMobile a plain text box.
                case ChatProfileAutomationEventConditionFieldEnum.IsUserAuthenticated:
                    return ChatProfileAutomationEventConditionValueTypeEnum.DropDown;

                case ChatProfileAutomationEventConditionFieldEnum.IsMobile:
                    return ChatProfileAutomationEventConditionValueTypeEnum.TextBox;

                // Unknown fields fall back to the same list input as country code and IP address.
                default:
                    return ChatProfileAutomationEventConditionValueTypeEnum.TextBoxList;

            }
        }

        /// <summary>
        /// Returns a new, empty list regardless of ruleId and priority.
        /// </summary>
        public static List<SelectListItem> GetRuleValuesByField(int ruleId, Priority priority)
        {
            var list = new List<SelectListItem>();

            return list;
        }

        #endregion
    }
}
