/*
 * Carries custom form values for a ticket, one entry per form field id. Each entry has a nullable
 * slot for each kind of value: text, decimal, integer, checkbox, date and selected item. Nothing
 * here enforces that only one slot is set.
 */
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class UpdateCustomFormPost
    {
        public class CustomFormFieldData
        {
            public int CustomFormFieldId { get; set; }
            public string TextBoxValue { get; set; }

            public double? DecimalValue { get; set; }

            public long? IntegerValue { get; set; }
            public bool? CheckBoxValue { get; set; }

            public DateTime? DateValue { get; set; }

            public int? SelectedCustomFormFieldItemId { get; set; }
        }

        public int TicketId { get; set; }
        public List<CustomFormFieldData> CustomFormFieldsData { get; set; }
    }
}
