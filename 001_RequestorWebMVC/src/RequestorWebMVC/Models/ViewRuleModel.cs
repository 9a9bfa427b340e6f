using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Interfaces;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One rule of a ticket view as the view editor sends and receives it (see ViewAjaxModel):
    /// the field and operator as raw enum numbers, the chosen values, and nested rules in Children.
    /// </summary>
    public class ViewRuleModel
    {
        /// <summary>
        /// 1 = AND, 2 = OR.
        /// </summary>
        public int AndOrOr { get; set; }

        /// <summary>
        /// (int)ViewRuleFieldEnum.
        /// </summary>
        public int RuleId { get; set; }

        /// <summary>
        /// (int)ViewRuleOperatorEnum.
        /// </summary>
        public int Operator { get; set; }

        public int? CustomFieldId { get; set; }
        public int? CustomFormFieldId { get; set; }
        public int? SlaId { get; set; }
        public int? PriorityId { get; set; }
        public int? CategoryId { get; set; }
        public int? PortalId { get; set; }

        public List<string> Values { get; set; }

        public List<ViewRuleModel> Children { get; set; }

        /// <summary>
        /// Operators offered for the field, filled when the view is loaded into the editor.
        /// </summary>
        public List<SelectListItem> Operators { get; set; }

        /// <summary>
        /// Input the editor shows for the values, filled when the view is loaded into the editor.
        /// </summary>
        public ViewFieldTypeAndValueModel FieldType { get; set; }
    }

    /// <summary>
    /// The input the view editor renders for a rule field: Type is "textbox", "spinner", "date",
    /// "dropdown" or "dropdowntree", with its default Value, its Options, or its Tree of services.
    /// </summary>
    public class ViewFieldTypeAndValueModel
    {
        public string Type { get; set; }
        public string Value { get; set; }
        public List<SelectListItem> Options { get; set; }
        public List<ServiceTreeDropDownListItem> Tree { get; set; }
    }
}
