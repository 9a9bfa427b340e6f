/*
 * Lists the user fields as rows typed by UserFieldTypeEnum. Each row has an ordering Index,
 * validation flags and nullable lengths, an optional custom field id and type, and flags for
 * showing the field in general, in the registration form and in the public registration form.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetUserFields result
    /// </summary>
    public partial class GetUserFieldsResult
    {
        public List<UserFieldType> Fields { get; set; }

        public class UserFieldType
        {
            public UserFieldTypeEnum Type { get; set; }
            public int? CustomFieldId { get; set; }
            public bool FilterSupported { get; set; }
            public int Index { get; set; }
            public bool Required { get; set; }
            public bool PleaseSelect { get; set; }
            public int? MinLength { get; set; }
            public int? MaxLength { get; set; }
            public bool IsUnique { get; set; }
            public string Title { get; set; }
            public CustomFieldTypeEnum? CustomFieldType { get; set; }
            /// <summary>
            /// Unlike the customer field rows, visibility here is a positive Show flag rather than
            /// DoNotShow.
            /// </summary>
            public bool Show { get; set; }
            public bool ShowInRegistrationForm { get; set; }
            public bool ShowInPublicRegistrationForm { get; set; }
            public string HintText { get; set; }
        }
    }
}
