/*
 * Converts custom form field values between their per-ticket storage rows and the view models that
 * a ticket page edits or displays. GetCustomFormsInTicketModelWithData takes field definitions
 * paired with any stored data and decides for each field whether it is view-only. It then fills
 * text, checkbox, dropdown, date, time or checkbox-list state and groups the fields into one model
 * per form, in the order the forms first appear. GetCustomFormFieldsInTicketFromModel goes the
 * other way: it turns posted field models back into storage rows and parses typed values from text
 * where they apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about data for this custom form in this ticket.
    /// </summary>
    public class CustomFormInTicketModel
    {
        /// <summary>
        /// Form id, set when the first field of that form is seen.
        /// </summary>
        public int Id { get; set; }

        public List<CustomFormFieldInTicketModel> CustomFormsFieldsInTicket { get; set; }

        public CustomForm CustomFormDefinition;

        /// <summary>
        /// Copied from the first field that created this form model; later fields of the same form
        /// do not change it.
        /// </summary>
        public bool ViewOnly;

        public bool IsTicketSubmitter;

        /// <summary>
        /// Returns null for null input; otherwise it returns one storage row per posted field
        /// across all forms, and forms whose field list is null add nothing. A row always carries
        /// the field id, and only the value matching the field's type is filled, so an empty or
        /// unparseable value leaves the row with no value.
        /// </summary>
        public static List<CustomFormFieldDataTicket> GetCustomFormFieldsInTicketFromModel(List<CustomFormInTicketModel> customForms)
        {
            if (customForms == null)
                return null;

            var result = new List<CustomFormFieldDataTicket>();
            foreach (var customFormInTicketModel in customForms)
            {
                if (customFormInTicketModel.CustomFormsFieldsInTicket != null)
                {
                    foreach (var customFormFieldInTicketModel in customFormInTicketModel.CustomFormsFieldsInTicket)
                    {
                        var cffit = new CustomFormFieldDataTicket
                        {
                            CustomFormFieldId = customFormFieldInTicketModel.Id
                        };
                        switch (customFormFieldInTicketModel.Type)
                        {
                            // Time text is parsed as a duration and stored as whole seconds, so 1
                            // h 30 min becomes 5400; Convert.ToInt64 rounds any fractional seconds
                            // to the nearest whole number.
                            case CustomFieldTypeEnum.Time:
                                TimeSpan value;
                                if (!string.IsNullOrEmpty(customFormFieldInTicketModel.Time) &&
                                    DateTimeUtils.TryParseDuration(customFormFieldInTicketModel.Time, out value))
                                {
                                    cffit.IntegerValue = Convert.ToInt64(value.TotalSeconds);
                                }
                                break;

                            case CustomFieldTypeEnum.Date:
                                cffit.DateValue = customFormFieldInTicketModel.Date;
                                break;

                            case CustomFieldTypeEnum.Textbox:
                            case CustomFieldTypeEnum.Email:
                            case CustomFieldTypeEnum.Url:
                            case CustomFieldTypeEnum.MultiLine:
                                cffit.TextBoxValue = customFormFieldInTicketModel.Text;
                                break;

                            // Numeric keeps the raw text and also stores a long when it parses:
                            // "42" gives IntegerValue 42, while "4.2" or "abc" keep only the text.
                            case CustomFieldTypeEnum.Numeric:
                                cffit.TextBoxValue = customFormFieldInTicketModel.Text;
                                long integerValue;
                                if (!string.IsNullOrEmpty(customFormFieldInTicketModel.Text) && long.TryParse(customFormFieldInTicketModel.Text, out integerValue))
                                {
                                    cffit.IntegerValue = integerValue;
                                }
                                break;

                            // Decimal keeps the text too and adds a double when double.TryParse
                            // accepts it under the current culture, so the accepted decimal
                            // separator depends on that culture.
                            case CustomFieldTypeEnum.Decimal:
                                cffit.TextBoxValue = customFormFieldInTicketModel.Text;
                                double decimalValue;
                                if (!string.IsNullOrEmpty(customFormFieldInTicketModel.Text) && double.TryParse(customFormFieldInTicketModel.Text, out decimalValue))
                                {
                                    cffit.DecimalValue = decimalValue;
                                }
                                break;

                            case CustomFieldTypeEnum.CheckBox:
                                cffit.CheckBoxValue = customFormFieldInTicketModel.Checked;
                                break;

                            // The selected item id arrives as a string, and an empty or
                            // non-numeric value leaves SelectedCustomFormFieldItemId unset; the
                            // empty "please select" key is one such value.
                            case CustomFieldTypeEnum.DropDown:
                                int value2;
                                if (!string.IsNullOrEmpty(customFormFieldInTicketModel.DropDownItemId) && int.TryParse(customFormFieldInTicketModel.DropDownItemId, out value2))
                                {
                                    cffit.SelectedCustomFormFieldItemId = value2;
                                }
                                break;

                            // Each checkbox becomes its own item row with both the item id and the
                            // owning field id, checked or not, so unchecked boxes are stored
                            // explicitly.
                            case CustomFieldTypeEnum.CheckBoxList:
                                cffit.CustomFormFieldItemsData = new List<CustomFormFieldItemData>();
                                foreach (var customFormFieldItemInTicketModel in customFormFieldInTicketModel.CustomFormFieldItemsInTicket)
                                {
                                    var cffiit = new CustomFormFieldItemData
                                    {
                                        CustomFormFieldItemId = customFormFieldItemInTicketModel.Id,
                                        CustomFormFieldId = customFormFieldInTicketModel.Id,
                                    };
                                    cffiit.CheckBoxValue = customFormFieldItemInTicketModel.CheckBoxValue;
                                    cffit.CustomFormFieldItemsData.Add(cffiit);
                                }
                                break;
                        }
                        // Fields of types not handled by the switch are still added, carrying only
                        // the field id.
                        result.Add(cffit);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The input is enumerated directly, so it must not be null; the fields come out grouped by
        /// form in input order.
        /// </summary>
        public static List<CustomFormInTicketModel> GetCustomFormsInTicketModelWithData(
            List<CustomFormFieldsAndData> customFormFieldsAndData, int? editCustomFormId, bool isOperator)
        {
            var result = new List<CustomFormInTicketModel>();

            foreach (var cffad in customFormFieldsAndData)
            {
                // A field is editable only when it belongs to the form being edited and, if it is
                // restricted to operators, the caller is an operator. A null editCustomFormId
                // makes every field view-only. With editCustomFormId 5, an operators-only field of
                // form 5 is still view-only when isOperator is false.
                var viewOnly = cffad.customFormField.CustomFormId != editCustomFormId ||
                               (cffad.customFormField.AllowEditingByOperatorsOnly && !isOperator);
                var customFormFieldInTicket =
                    new CustomFormFieldInTicketModel
                    {
                        CustomFormFieldDefinition = cffad.customFormField,
                        Id = cffad.customFormField.Id,
                        Type = cffad.customFormField.Type,
                        ClientSideValidation = false,
                        ViewOnly = viewOnly
                    };

                // Stored data counts only when the row exists and at least one value column is
                // non-null; a row with every value null is treated as no data and goes to the else
                // branch.
                if (cffad.customFormFieldDataTicket != null 
                    && !(cffad.customFormFieldDataTicket.DecimalValue == null && 
                         cffad.customFormFieldDataTicket.IntegerValue == null &&
                         cffad.customFormFieldDataTicket.DateValue == null &&
                         cffad.customFormFieldDataTicket.SelectedCustomFormFieldItemId == null &&
                         cffad.customFormFieldDataTicket.TextBoxValue == null &&
                         cffad.customFormFieldDataTicket.CheckBoxValue == null &&
                         cffad.customFormFieldDataTicket.CustomFormFieldItemsData == null)
                    )
                {
                    // A stored decimal takes precedence over the text and is formatted with
                    // ToString under the current culture, so 2.5 shows as "2.5" or "2,5".
                    customFormFieldInTicket.Text = cffad.customFormFieldDataTicket.DecimalValue == null
                        ? cffad.customFormFieldDataTicket.TextBoxValue
                        : cffad.customFormFieldDataTicket.DecimalValue.Value.ToString();

                    // A missing checkbox value shows as unchecked, and a missing dropdown
                    // selection becomes an empty key, matching the "please select" entry added
                    // below.
                    customFormFieldInTicket.Checked = cffad.customFormFieldDataTicket.CheckBoxValue ?? false;
                    customFormFieldInTicket.DropDownItemId = cffad.customFormFieldDataTicket.SelectedCustomFormFieldItemId == null ? string.Empty : cffad.customFormFieldDataTicket.SelectedCustomFormFieldItemId.ToString();

                    switch (cffad.customFormField.Type)
                    {
                        case CustomFieldTypeEnum.DropDown:
                            // A view-only dropdown shows the selected item's title as text; no
                            // selection, or an id that is not among the definition's items, shows
                            // "—".
                            if (viewOnly)
                            {
                                var cffi =
                                    cffad.customFormField.CustomFormFieldItems.Where(
                                        x => x.Id == cffad.customFormFieldDataTicket.SelectedCustomFormFieldItemId).SingleOrDefault();
                                customFormFieldInTicket.Text = cffad.customFormFieldDataTicket.SelectedCustomFormFieldItemId != null && cffi != null ? cffi.Title : "—";
                            }
                            else
                                customFormFieldInTicket.DropDownItemId = cffad.customFormFieldDataTicket.SelectedCustomFormFieldItemId == null ? string.Empty : cffad.customFormFieldDataTicket.SelectedCustomFormFieldItemId.ToString();
                            break;

                        case CustomFieldTypeEnum.CheckBoxList:
                            // Left-joins every defined item with its stored item data and orders
                            // the result by Index, so an item without saved data appears with its
                            // DefaultValueBoolean instead of being dropped.
                            var multipleChoiceIts = from a in cffad.customFormField.CustomFormFieldItems
                                                    join b in cffad.customFormFieldDataTicket.CustomFormFieldItemsData
                                                        on a.Id equals b.CustomFormFieldItemId into ab
                                                    from b in ab.DefaultIfEmpty()
                                                    orderby a.Index
                                                    select new CustomFormFieldItemInTicketModel
                                                    {
                                                        Id = a.Id,
                                                        CustomFormFieldItemDefinition = a,
                                                        CheckBoxValue = b == null ? a.DefaultValueBoolean : b.CheckBoxValue
                                                    };
                            customFormFieldInTicket.CustomFormFieldItemsInTicket = multipleChoiceIts.ToList();
                            break;

                        case CustomFieldTypeEnum.Date:
                            customFormFieldInTicket.Date = cffad.customFormFieldDataTicket.DateValue;
                            break;

                        // Turns the stored seconds back into duration text; a null IntegerValue
                        // leaves Time null.
                        case CustomFieldTypeEnum.Time:
                            if (cffad.customFormFieldDataTicket.IntegerValue != null)
                                customFormFieldInTicket.Time = StringUtils.TimeSpan2Text(
                                    TimeSpan.FromSeconds(cffad.customFormFieldDataTicket.IntegerValue.Value), false);
                            break;
                    }
                }
                else
                    // we must at least fill multiple choices of given form because order of items
                    // would be wrong otherwise
                    if (cffad.customFormField.Type == CustomFieldTypeEnum.CheckBoxList)
                    {
                        // With no stored data, every item starts at its definition default.
                        var multipleChoiceIts = from a in cffad.customFormField.CustomFormFieldItems
                                                orderby a.Index
                                                select new CustomFormFieldItemInTicketModel
                                                {
                                                    Id = a.Id,
                                                    CustomFormFieldItemDefinition = a,
                                                    CheckBoxValue = a.DefaultValueBoolean
                                                };
                        customFormFieldInTicket.CustomFormFieldItemsInTicket = multipleChoiceIts.ToList();
                    }
                    else
                        if (viewOnly)
                            customFormFieldInTicket.Text = "—";

                // Editable dropdowns get their option list here whether or not data exists. The
                // optional first entry has an empty key and is labelled "-" for a read-only field
                // or with the localized please-select text otherwise; the items follow in Index
                // order, keyed by their id string.
                if (cffad.customFormField.Type == CustomFieldTypeEnum.DropDown && !viewOnly)
                {
                    if (cffad.customFormField.AddPleaseSelect)
                        customFormFieldInTicket.DropDownItems.Add(string.Empty, cffad.customFormField.ReadOnly ? "-" : GlobalResources.Global.PleaseSelect);

                    cffad.customFormField.CustomFormFieldItems.OrderBy(x => x.Index).ToList().ForEach(x => customFormFieldInTicket.DropDownItems.Add(x.Id.ToString(), x.Title));
                }

                // Finds an already started model by the form id, so fields of one form collect in
                // one model even when fields of other forms come between them.
                var customForm =
                    result.Find(x => x.CustomFormDefinition.Id == cffad.customFormField.CustomForm.Id);
                if (customForm == null)
                {
                    customForm = new CustomFormInTicketModel
                    {
                        CustomFormDefinition = cffad.customFormField.CustomForm,
                        Id = cffad.customFormField.CustomFormId,
                        CustomFormsFieldsInTicket = new List<CustomFormFieldInTicketModel>(),
                        ViewOnly = viewOnly
                    };

                    result.Add(customForm);
                }
                customForm.CustomFormsFieldsInTicket.Add(customFormFieldInTicket);
            }

            return result;
        }
    }

    /// <summary>
    /// Info about field in custom form below ticket. This instance exists for textbox, checkbox, dropdown... etc.
    /// </summary>
    public class CustomFormFieldInTicketModel
    {
        public CustomFormField CustomFormFieldDefinition;

        public int Id { get; set; }

        public CustomFieldTypeEnum Type { get; set; }

        /// <summary>
        /// Holds the entered text for text-like, numeric and decimal fields, and the display text
        /// (an item title or "—") for view-only fields.
        /// </summary>
        public string Text { get; set; }

        public bool Checked { get; set; }

        public DateTime? Date { get; set; }

        /// <summary>
        /// Duration as text; the two static methods above convert it to and from seconds.
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// This requires CustomFormFieldDefinition to be set. For example, definition id 42 gives
        /// "customFormField42". A view may set another id.
        /// </summary>
        public string ControlId { get { return controlId ?? "customFormField" + CustomFormFieldDefinition.Id.ToString(); } set { controlId = value; } }
        private string controlId;

        /// <summary>
        /// Set to false for every field that GetCustomFormsInTicketModelWithData builds.
        /// </summary>
        public bool ClientSideValidation;

        /// <summary>
        /// Key of the item which is actually selected.
        /// </summary>
        public string DropDownItemId { get; set; }

        /// <summary>
        /// Displayed entries in dropdown: key, value
        /// </summary>
        public Dictionary<string, string> DropDownItems = new Dictionary<string, string>();

        public bool ViewOnly { get; set; }
        /// <summary>
        /// Filled only for CheckBoxList fields by GetCustomFormsInTicketModelWithData, with one
        /// entry per defined item in Index order.
        /// </summary>
        public List<CustomFormFieldItemInTicketModel> CustomFormFieldItemsInTicket { get; set; }
    }

    /// <summary>
    /// One checkbox of a checkbox-list field; Id is the definition item's id and is written back as
    /// CustomFormFieldItemId.
    /// </summary>
    public class CustomFormFieldItemInTicketModel
    {
        public int Id { get; set; }
        public CustomFormFieldItem CustomFormFieldItemDefinition;
        public bool CheckBoxValue { get; set; }
    }
}
