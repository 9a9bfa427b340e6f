/*
 * Lists the customer fields as rows, one per field, each typed by CustomerFieldTypeEnum and
 * carrying an ordering Index, validation flags, length bounds, and display settings such as title,
 * hint and DoNotShow.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetCustomerFields result
    /// </summary>
    public partial class GetCustomerFieldsResult
    {
        public List<CustomerFieldTypeRow> Fields { get; set; }

        public class CustomerFieldTypeRow
        {
            public CustomerFieldTypeEnum Type { get; set; }
            /// <summary>
            /// Nullable, so a row can exist without a custom field id; CustomFieldType further down
            /// is nullable in the same way.
            /// </summary>
            public int? CustomFieldId { get; set; }
            public bool FilterSupported { get; set; }
            public int Index { get; set; }
            public bool Required { get; set; }
            public bool PleaseSelect { get; set; }
            /// <summary>
            /// Both length bounds are nullable, so either side can be left without a limit value.
            /// </summary>
            public int? MinLength { get; set; }
            public int? MaxLength { get; set; }
            public bool IsUnique { get; set; }
            public bool DoNotShow { get; set; }
            public string Title { get; set; }
            public CustomFieldTypeEnum? CustomFieldType { get; set; }
            public string HintText { get; set; }
        }
    }
}
