using System;
using System.Collections.Generic;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One custom field of a ticket as the new-ticket and ticket screens show and post it (editor
    /// template CustomFieldInTicketModel); the posted value is in Text, Checked, Date or
    /// DropDownItemId by the field's type. Counterpart of CustomFormFieldInTicketModel for custom fields.
    /// </summary>
    public class CustomFieldInTicketModel
    {
        public CustomField CustomFieldDefinition;

        public int CustomFieldId { get; set; }

        /// <summary>
        /// (int)CustomFieldTypeEnum, posted back in a hidden field.
        /// </summary>
        public int CustomFieldTypeValue { get; set; }

        public string Title { get; set; }

        public bool Required { get; set; }

        public string Text { get; set; }

        public bool Checked { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// Key of the item which is actually selected.
        /// </summary>
        public string DropDownItemId { get; set; }

        /// <summary>
        /// Displayed entries in dropdown: key, value
        /// </summary>
        public Dictionary<string, string> DropDownItems = new Dictionary<string, string>();

        public bool ClientSideValidation;

        /// <summary>
        /// This requires CustomFieldDefinition to be set. For example, definition id 42 gives
        /// "customField42".
        /// </summary>
        public string ControlId { get { return "customField" + CustomFieldDefinition.Id.ToString(); } }

        /// <summary>
        /// The posted fields as the values to save with the ticket. Every field yields an entry;
        /// a value that does not parse leaves its value property unset.
        /// </summary>
        public static List<CustomFieldInTicket> GetCustomFieldsInTicketFromModel(List<CustomFieldInTicketModel> customFields)
        {
            if (customFields == null)
                return null;

            var result = new List<CustomFieldInTicket>();
            foreach (var customFieldInTicketModel in customFields)
            {
                var cfit = new CustomFieldInTicket
                {
                    CustomFieldId = customFieldInTicketModel.CustomFieldId
                };
                switch ((CustomFieldTypeEnum)customFieldInTicketModel.CustomFieldTypeValue)
                {
                    case CustomFieldTypeEnum.CheckBox:
                        cfit.CheckBoxValue = customFieldInTicketModel.Checked;
                        break;

                    case CustomFieldTypeEnum.Date:
                        cfit.DateValue = customFieldInTicketModel.Date;
                        break;

                    case CustomFieldTypeEnum.DropDown:
                        int itemId;
                        if (!string.IsNullOrEmpty(customFieldInTicketModel.DropDownItemId) && int.TryParse(customFieldInTicketModel.DropDownItemId, out itemId))
                        {
                            cfit.SelectedCustomFieldItemId = itemId;
                        }
                        break;

                    case CustomFieldTypeEnum.Numeric:
                        cfit.TextBoxValue = customFieldInTicketModel.Text;
                        long integerValue;
                        if (!string.IsNullOrEmpty(customFieldInTicketModel.Text) && long.TryParse(customFieldInTicketModel.Text, out integerValue))
                        {
                            cfit.IntegerValue = integerValue;
                        }
                        break;

                    case CustomFieldTypeEnum.Decimal:
                        cfit.TextBoxValue = customFieldInTicketModel.Text;
                        double decimalValue;
                        if (!string.IsNullOrEmpty(customFieldInTicketModel.Text) && double.TryParse(customFieldInTicketModel.Text, out decimalValue))
                        {
                            cfit.DecimalValue = decimalValue;
                        }
                        break;

                    default:
                        cfit.TextBoxValue = customFieldInTicketModel.Text;
                        break;
                }
                result.Add(cfit);
            }

            return result;
        }
    }
}
