/*
 * Supplies the data for editing a chat-profile automation action: the list of actions to choose
 * from, the option set for a chosen action, and the kind of input control that action's value
 * uses. OrderedFieldValues fixes which actions are listed and in what order. The other two methods
 * each branch on LanguageId, so a new action needs an entry in the property and may need a case in
 * both methods.
 */
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace Requestor.Application.Core.ChatProfileAutomation
{
    public static class ChatProfileAutomationActionRuleDataSource
    {
        #region Properties

        /// <summary>
        /// A new list is built on every read, so a caller that changes the returned list cannot
        /// change what later callers see; it holds one action.
        /// </summary>
        private static List<ChatProfileAutomationActionEnum> OrderedFieldValues =>
        new List<ChatProfileAutomationActionEnum>()
        {
            ChatProfileAutomationActionEnum.LanguageId
        };

        #endregion

        #region Methods

        /// <summary>
        /// fieldType must have a value, because the explicit cast from int? to the enum throws
        /// InvalidOperationException when it is null; the item whose enum value equals fieldType is
        /// marked selected.
        /// </summary>
        public static List<SelectListItem> GetRuleFieldValuesForSelect2(int? fieldType, int? priorityId)
        {

            var list = new List<SelectListItem>();

            foreach (var field in OrderedFieldValues)
            {

                list.Add(new System.Web.Mvc.SelectListItem
                {
                    Text = Languages.GetText(field),
                    Value = ((int)field).ToString(),
                    Selected = field == (ChatProfileAutomationActionEnum)fieldType
                });
            }
            return list;
        }

        public static GetActionValues GetOptionValuesByAction(ChatProfileAutomationActionEnum ruleId)
        {

            // LanguageId gets a non-null, empty Options list, while any other action gets a
            // GetActionValues with no properties set.
            if (ruleId == ChatProfileAutomationActionEnum.LanguageId)
            {
                return new GetActionValues()
                {
                    Options = new List<SelectListItem>()
                };
            }

            return new GetActionValues();
        }

        public static ChatProfileActionValueTypeEnum GetActionFieldTypeAndValues(ChatProfileAutomationActionEnum action)
        {
            // LanguageId is edited with a drop-down and every other action with a text box, which
            // matches LanguageId being the only action given an Options list above.
            if (action == ChatProfileAutomationActionEnum.LanguageId)
            {
                return ChatProfileActionValueTypeEnum.DropDown;
            }

            return ChatProfileActionValueTypeEnum.TextBox;

        }
        #endregion
    }
}
