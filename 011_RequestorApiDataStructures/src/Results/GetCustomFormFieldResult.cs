/*
 * Describes one custom form field by id, title, description, field type and required flag,
 * together with its list of items and an AddPleaseSelect flag.
 */
using System;
using System.Collections.Generic;
using Requestor.Domain.Enumerations;

namespace RequestorApiDataStructures.Results
{
    public partial class GetCustomFormFieldResult
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public CustomFieldTypeEnum Type { get; set; }
        public bool Required { get; set; }

        public List<GetCustomFormFieldItemResult> Items { get; set; }


        public bool AddPleaseSelect { get; set; }

    }

  
}
