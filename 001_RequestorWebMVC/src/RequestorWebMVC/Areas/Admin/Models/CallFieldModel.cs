/*
 * Row model for one call field in a list: its id, optional custom field type, title, order index,
 * and the Required and DoNotShow flags.
 */
using Requestor.Domain.Enumerations;
using System;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class CallFieldModel
    {
        public int Id { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public int Index { get; set; }
        public string CustomFieldTitle { get; set; }
        public bool Required { get; set; }
        public bool DoNotShow { get; set; }
    }
}
