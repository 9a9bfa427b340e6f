/*
 * Renders one custom form field of a ticket, either as an editable control or, in view-only mode,
 * as plain display output. Execute writes hidden Id, Type and index inputs, then builds an
 * attribute dictionary and a CSS class list. It then switches on the field definition's type to
 * write the matching helper control, its validation message and any jQuery validation script.
 * GetHtmlAttributes folds the collected classes into the dictionary right before a helper consumes
 * it, and GetLinkHref turns URL text into an href for view-only links. A disabled definition
 * produces only surrounding whitespace.
 */
namespace ASP {
    #line 1 "\Views\_ViewStart.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.IO;
    using System.Linq;
    using System.Runtime.Caching;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using RequestorWebMVC;
    
    #line 4 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    using System.Linq;
    
    #line 8 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
    using System.Web.Script.Serialization;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 1 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
    
    #line default
    #line hidden
    
    public class _Page_Views_Shared_EditorTemplates_CustomFormFieldInTicketModelForCustomTemplate_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.CustomFormFieldInTicketModel> {
        
        #line 5 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"

   /// <summary>
   /// Mutates and returns the same dictionary, adding a space-joined "class" entry only when at
   /// least one class was collected, so ["required", "numeric"] becomes class="required numeric".
   /// Dictionary.Add throws if "class" is already present, so each Execute path calls this at most
   /// once per dictionary.
   /// </summary>
   public Dictionary<string, object> GetHtmlAttributes(Dictionary<string, object> htmlAttributes, List<string> classes)
    {
        if (classes.Count > 0)
            htmlAttributes.Add("class", string.Join(" ", classes.ToArray()));

        return htmlAttributes;
    }

    private static string GetLinkHref(string text)
    {
        Uri uri;
        if (text.Contains("//") && Uri.TryCreate(text.Trim(), UriKind.Absolute, out uri))
        {
            // Membership is tested case-insensitively, so a scheme written as "HTTPS" still
            // matches.
            string[] schemes = { Uri.UriSchemeHttp, Uri.UriSchemeHttps, Uri.UriSchemeFtp, Uri.UriSchemeFile, Uri.UriSchemeMailto, Uri.UriSchemeNews, Uri.UriSchemeNntp, Uri.UriSchemeGopher };
            if (schemes.Contains(uri.Scheme, StringComparer.OrdinalIgnoreCase))
                return text;
        }
        return "http://" + text;
    }

        public _Page_Views_Shared_EditorTemplates_CustomFormFieldInTicketModelForCustomTemplate_cshtml() {
        }
        /// <summary>
        /// Casts the request's application object to global_asax; an application of any other type
        /// makes this getter throw InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            
            #line 15 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
WriteLiteral("\r\n");

            
            #line 16 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
 // For a disabled field no inputs are written, so nothing for this field is posted back.
 if (!Model.CustomFormFieldDefinition.Disabled)
{
            
            #line default
            #line hidden
            
            #line 18 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
// Id and Type travel back with the form so the posted field can be bound to its definition.
Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden
            
            #line 19 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
Write(Html.HiddenFor(m => m.Type));

            
            #line default
            #line hidden
WriteLiteral("    <input");

WriteLiteral(" type=\"hidden\"");

// Builds a hidden input whose name is ViewBag.FormNamePrefix followed by
// ".CustomFormFieldData.Index" and whose value is the definition's Index; a prefix of "Ticket"
// gives the name "Ticket.CustomFormFieldData.Index".
WriteAttribute("name", Tuple.Create(" name=\"", 238), Tuple.Create("\"", 296)
            
            #line 21 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
, Tuple.Create(Tuple.Create("", 245), Tuple.Create<System.Object, System.Int32>(ViewBag.FormNamePrefix
            
            #line default
            #line hidden
, 245), false)
, Tuple.Create(Tuple.Create<System.String, System.Int32>(".CustomFormFieldData.Index", 270), Tuple.Create<System.String, System.Int32>("", 270), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 297), Tuple.Create("\"", 343)
            
            #line 21 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"
, Tuple.Create(Tuple.Create("", 305), Tuple.Create<System.Object, System.Int32>(Model.CustomFormFieldDefinition.Index
            
            #line default
            #line hidden
, 305), false)
);

WriteLiteral(" />\r\n");

            
            #line 23 "\Views\Shared\EditorTemplates\CustomFormFieldInTicketModelForCustomTemplate.cshtml"

    var htmlAttributes = new Dictionary<string, object>();
    List<string> classes = new List<string>();
    //Element id
    if (string.IsNullOrEmpty(Model.ControlId))
    {
        // Defaults the id from the field Id, so Id 42 gives "Control42". The value is stored back
        // on the model because every later script and span id is derived from it.
        Model.ControlId = "Control" + Model.Id.ToString();
    }
    // The id is added before any helper runs, so each rendered control carries the id the jQuery
    // selectors below target.
    htmlAttributes.Add("id", Model.ControlId);
    //Validation Rules
    //Required
    if (Model.CustomFormFieldDefinition.Required && Model.ClientSideValidation)
    {
        classes.Add("required");
    }
    if (!string.IsNullOrEmpty(Model.CustomFormFieldDefinition.PlaceHolderText))
    {
        htmlAttributes.Add("placeholder", Model.CustomFormFieldDefinition.PlaceHolderText);
    }

    // Types without a case here write nothing in view-only mode.
    if (Model.ViewOnly)
    {
        switch (Model.CustomFormFieldDefinition.Type)
        {
            case CustomFieldTypeEnum.DropDown:
            case CustomFieldTypeEnum.Textbox:
            case CustomFieldTypeEnum.MultiLine:
            case CustomFieldTypeEnum.Numeric:
            case CustomFieldTypeEnum.Decimal:
            case CustomFieldTypeEnum.RegularExpression:
            case CustomFieldTypeEnum.Label:
Write(Html.DisplayFor(m => m.Text));
                break;
            case CustomFieldTypeEnum.CheckBox:
Write(Html.DisplayFor(m => m.Checked));
                break;
            case CustomFieldTypeEnum.CheckBoxList:
Write(Html.EditorFor(m => m.CustomFormFieldItemsInTicket, new { ViewOnly = Model.ViewOnly }));
                break;
            case CustomFieldTypeEnum.Date:
                // An empty date writes nothing; otherwise the short date uses the current
                // culture's format.
                if (Model.Date.HasValue)
                {
Write(Model.Date.Value.ToShortDateString());
                }
                break;
            case CustomFieldTypeEnum.Time:
Write(Model.Time);
                break;
            case CustomFieldTypeEnum.Url:
                // Empty text writes no link. The displayed text goes through Write and is
                // HTML-encoded, while the href comes from GetLinkHref.
                if (!string.IsNullOrEmpty(Model.Text))
                {
WriteLiteral("                <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2209), Tuple.Create("\"", 2285)
, Tuple.Create(Tuple.Create("", 2216), Tuple.Create<System.Object, System.Int32>(GetLinkHref(Model.Text)
, 2216), false)
);

WriteLiteral(" ");

// Adds target="_blank" only when the definition asks for a new page; otherwise an empty string is
// written.
Write(Model.CustomFormFieldDefinition.NewPage ? "target=\"_blank\"" : "");

WriteLiteral(">");

Write(Model.Text);

WriteLiteral("</a>\r\n");
                }
                break;
        }
    }
    else
    {
        // Checkboxes are rendered here on their own. The next test excludes them, so they never
        // receive "field-required" or a validation message.
        if (Model.CustomFormFieldDefinition.Type == CustomFieldTypeEnum.CheckBox)
        {
Write(Html.CheckBoxFor(m => m.Checked, GetHtmlAttributes(htmlAttributes, classes)));
        }
        if (!(Model.CustomFormFieldDefinition.Type == CustomFieldTypeEnum.CheckBox))
        {
            // "field-required" is added whenever the definition is required, whatever the
            // client-validation setting, so a required textbox with client validation carries both
            // "required" and "field-required".
            if (Model.CustomFormFieldDefinition.Required)
            {
                classes.Add("field-required");
            }
            switch (Model.CustomFormFieldDefinition.Type)
            {
                case CustomFieldTypeEnum.Textbox:
                    // Textbox and regular-expression inputs are capped at 256 characters in the
                    // browser.
                    htmlAttributes.Add("maxlength", "256");
Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

WriteLiteral("                    <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

Write(Html.ValidationMessageFor(m => m.Text));

WriteLiteral("\r\n                    </div>\r\n");
                    break;
                case CustomFieldTypeEnum.MultiLine:
Write(Html.TextAreaFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));
                    break;
                case CustomFieldTypeEnum.RegularExpression:
                    htmlAttributes.Add("maxlength", "256");
Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

WriteLiteral("                    <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

Write(Html.ValidationMessageFor(m => m.Text));

WriteLiteral("\r\n                    </div>\r\n");
                    // The configured pattern is JavaScript-string-encoded and wrapped in ^ and $,
                    // so "[A-Z]{3}" must match the whole value, for example "ABC" but not "xABC".
                    // It is added as a "regex" rule through rules("add") once the document is
                    // ready.
                    if (Model.ClientSideValidation)
                    {
WriteLiteral("                        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                            $(document).ready(function () {\r\n                                $(\"#");

Write(Model.ControlId);

WriteLiteral("\").rules(\"add\", { regex: \"^");

Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model.CustomFormFieldDefinition.RegularExpression)));

WriteLiteral("$\" });\r\n                            });\r\n                        </script>\r\n");
                    }
                    break;
                case CustomFieldTypeEnum.Numeric:
                    // The maxlength of 50 matches the 1 to 50 digit limit in the numeric rule
                    // below.
                    htmlAttributes.Add("maxlength", "50");
                    classes.Add("numeric");
Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

WriteLiteral("                    <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

Write(Html.ValidationMessageFor(m => m.Text));

WriteLiteral("\r\n                    </div>\r\n");
                    if (Model.ClientSideValidation)
                    {
WriteLiteral("                        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                            $(document).ready(function () {\r\n                                $(\"#");

Write(Model.ControlId);

// Accepts an optional sign followed by 1 to 50 digits: "-123" passes, "1.5" fails.
WriteLiteral("\").rules(\"add\", { regex: \"^[+-]?[0-9]{1,50}$\" });\r\n                            });\r\n                        </script>\r\n");
                    }
                    break;
                case CustomFieldTypeEnum.Decimal:
                    htmlAttributes.Add("maxlength", "50");
                    classes.Add("numeric");
Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));

WriteLiteral("                    <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

Write(Html.ValidationMessageFor(m => m.Text));

WriteLiteral("\r\n                    </div>\r\n");
                    if (Model.ClientSideValidation)
                    {
WriteLiteral("                        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                            $(document).ready(function () {\r\n                                $(\"#");

Write(Model.ControlId);

// The decimal separator comes from the current culture and is preceded by an escaping backslash in
// the emitted regex. Under a culture using "," the rule becomes ^[+-]?[0-9]+(\,[0-9]+)?$, so
// "3,14" passes and "3." fails.
WriteLiteral("\").rules(\"add\", { regex: \"^[+-]?[0-9]+(\\\\");

Write(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

WriteLiteral("[0-9]+)?$\" });\r\n                            });\r\n                        </script>\r\n");
                    }
                    break;
                case CustomFieldTypeEnum.DropDown:
                    // The searchable class and a data-parentId attribute holding the parent field
                    // id are set before the shared drop-down helper renders the list of
                    // DropDownItems.
                    classes.Add("customform-searchable");
                    htmlAttributes.Add("data-parentId", Model.CustomFormFieldDefinition.CustomFormFieldParentId);
Write(RequestorWebMVC.Models.Extensions.DropDownListHtmlHelper.DropDownListFor(Html, m => m.DropDownItemId, Model.DropDownItems, GetHtmlAttributes(htmlAttributes, classes)));
                    // A read-only drop-down also gets an empty span with id ControlId + "Span",
                    // for example "Control42Span".
                    if (Model.CustomFormFieldDefinition.ReadOnly)
                    {
WriteLiteral("                        <span");

WriteAttribute("id", Tuple.Create(" id=\"", 6550), Tuple.Create("\"", 6577)
, Tuple.Create(Tuple.Create("", 6555), Tuple.Create<System.Object, System.Int32>(Model.ControlId
, 6555), false)
, Tuple.Create(Tuple.Create("", 6573), Tuple.Create<System.String, System.Int32>("Span", 6573), true)
);

WriteLiteral(">\r\n\r\n                        </span>\r\n");
                    }

WriteLiteral("                    <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

Write(Html.ValidationMessageFor(m => m.DropDownItemId));

WriteLiteral("\r\n                    </div>\r\n");

WriteLiteral("                    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n\r\n");

WriteLiteral("    ");

// Emits global JavaScript variables named from ControlId. SourceDefaults holds the items that have
// source defaults, with those defaults' ids and field ids. Var holds each item's id with its
// parent item id. ChildrenVar holds the child fields with their parent id and their items' ids,
// parent ids and titles. Html.Raw keeps the JSON unencoded.
Write(Html.Raw("var " + Model.ControlId + "SourceDefaults = " + Json.Encode(Model.CustomFormFieldDefinition.CustomFormFieldItems
    .Where(wh => wh.CustomFormFieldItemSourceDefaults.Count > 0)
    .Select(sl => new { sl.Id, CustomFormFieldItemSourceDefaults = sl.CustomFormFieldItemSourceDefaults.Select(sl2 => new { sl2.Id, sl2.CustomFormFieldId }).ToList() }))));

WriteLiteral("\r\n\r\n");

WriteLiteral("    ");

Write(Html.Raw("var " + Model.ControlId + "Var = " + Json.Encode(Model.CustomFormFieldDefinition.CustomFormFieldItems
    .Select(sl => new { sl.Id, sl.CustomFormFieldItemParentId }))));

WriteLiteral("\r\n");

WriteLiteral("    ");

Write(Html.Raw("var " + Model.ControlId + "ChildrenVar = " + Json.Encode(Model.CustomFormFieldDefinition.CustomFormFieldChildren
    .Select(sl => new { sl.Id, sl.CustomFormFieldParentId, CustomFormFieldItems = sl.CustomFormFieldItems.Select(sl2 => new { sl2.Id, sl2.CustomFormFieldItemParentId, sl2.Title }) }))));

// initComboCustomForm receives the control id and ReadOnly as a string, which bool formatting
// renders as "True" or "False".
WriteLiteral("\r\n\r\n    $(document).ready(function () {\r\n        initComboCustomForm('");

Write(Model.ControlId);

WriteLiteral("', '");

Write(Model.CustomFormFieldDefinition.ReadOnly);

WriteLiteral("');\r\n    });\r\n                    </script>\r\n");
                    break;
                case CustomFieldTypeEnum.CheckBoxList:
// CheckBoxList uses the items' editor template in both modes, passing ViewOnly as additional view
// data.
Write(Html.EditorFor(m => m.CustomFormFieldItemsInTicket, new { ViewOnly = Model.ViewOnly }));
                    break;
                case CustomFieldTypeEnum.Date:
                    // The "d" format in the helper call below renders the date in the current
                    // culture's short pattern, matching the view-only display.
                    classes.Add("datepicker");
                    htmlAttributes.Add("type", "text");
                    htmlAttributes.Add("style", "min-width:80px");
                    htmlAttributes.Add("maxlength", "50");
Write(Html.TextBoxFor(m => m.Date, "{0:d}", GetHtmlAttributes(htmlAttributes, classes)));
                    // Unlike the text cases, both the validation message and the datepicker
                    // initialisation are written only when client-side validation is on, so
                    // without it the input has no picker attached by this template.
                    if (Model.ClientSideValidation)
                    {
WriteLiteral("                        <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

Write(Html.ValidationMessageFor(m => m.Date));

WriteLiteral("\r\n                        </div>\r\n");

WriteLiteral("                        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                            $(document).ready(function () {\r\n                                $(\"#");

Write(Model.ControlId);

WriteLiteral("\").rules(\"add\", { date: true });\r\n                                $(\"#");

Write(Model.ControlId);

WriteLiteral("\").datepicker();\r\n                            });\r\n                        </script>\r\n");
                    }
                    break;
                case CustomFieldTypeEnum.Time:
// Time adds an "ourTime" rule, and its script is written before the message div. Both appear only
// with client-side validation.
Write(Html.TextBoxFor(m => m.Time, GetHtmlAttributes(htmlAttributes, classes)));
                    if (Model.ClientSideValidation)
                    {
WriteLiteral("                        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                            $(document).ready(function () {\r\n                                $(\"#");

Write(Model.ControlId);

WriteLiteral("\").rules(\"add\", { ourTime: true });\r\n                            });\r\n                        </script>\r\n");

WriteLiteral("                        <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

Write(Html.ValidationMessageFor(m => m.Time));

WriteLiteral("\r\n                        </div>\r\n");
                    }
                    break;
                case CustomFieldTypeEnum.Url:
Write(Html.TextBoxFor(m => m.Text, GetHtmlAttributes(htmlAttributes, classes)));
                    if (Model.ClientSideValidation)
                    {
WriteLiteral("                        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n                        $(document).ready(function () {\r\n                            $(\"#");

Write(Model.ControlId);

WriteLiteral("\").rules(\"add\", { regex: new RegExp(\"^(\\\\w+:\\\\/\\\\/|(www\\\\.)).*$\", 'i')  });\r\n                        });\r\n                        </script>\r\n");

WriteLiteral("                        <div");

WriteLiteral(" class=\"validation-message\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

Write(Html.ValidationMessageFor(m => m.Text));

WriteLiteral("\r\n                        </div>\r\n");
                    }
                    break;
            }
        }
    }
}

            
            #line default
            #line hidden
// This trailing whitespace is written for enabled and disabled fields alike.
WriteLiteral("\r\n\r\n\r\n");

        }
    }
}
