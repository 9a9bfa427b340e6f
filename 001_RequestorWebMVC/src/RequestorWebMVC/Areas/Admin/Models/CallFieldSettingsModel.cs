/*
 * Edit-form model for the settings of one call field. It holds the field's type, title and order,
 * its visibility, requirement and uniqueness flags, optional MinLength and MaxLength, hint and
 * description texts, and its selectable items as CallFieldItemSettingsModel entries.
 */
using Requestor.Domain.Enumerations;
using System;
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class CallFieldSettingsModel
    {
        public int Id { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public string CustomFieldTitle { get; set; }
        public int Index { get; set; }
        public bool DoNotShow { get; set; }
        public bool Required { get; set; }
        public bool IsUnique { get; set; }
        public bool PleaseSelect { get; set; }
        public int? MinLength { get; set; }
        public int? MaxLength { get; set; }
        public string HintText { get; set; }
        public string Descripiton { get; set; }

        public List<CallFieldItemSettingsModel> Items { get; set; }





    }
}
