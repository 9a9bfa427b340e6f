/*
 * Renders the shared access-settings fragment for a requestor module. It writes a hidden module
 * field, a switch for showing the module in the top menu, and checkboxes that grant access by user
 * category. It also writes a table of group, customer and individual user selections, which is
 * visible only when individual access is on. The strongly typed helpers name each input after its
 * RequestorModuleAllUsersModel property, so the values bind back when the enclosing form posts.
 * The server sets the table's first visibility from Model.IndividualAccess, and an inline script
 * then keeps it in step with the checkbox. The script also styles the menu switch and turns the
 * user list box into a paged AJAX search. Both sides depend on the ids cbIndividualAccess and
 * tableIndividualAccess agreeing.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    using Requestor.Domain.Model.Enumerations;
    
    #line 2 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    using Requestor.Domain.Model;
    
    /// <summary>
    /// Typed view page over RequestorModuleAllUsersModel. The Model must not be null, because the
    /// table's class reads Model.IndividualAccess directly.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Views_RequestorModule__AllUsersBase_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.Administration.RequestorModuleAllUsersModel>
    {
        public _Page_Views_RequestorModule__AllUsersBase_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the fragment top to bottom. The script at the end runs on document ready and
        /// finds its elements by the ids given here.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 5 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
// Round-trips the Module value through the form. Without it, the posted model would arrive with no
// Module set.
Write(Html.HiddenFor(m => m.Module));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"bootstrap-switches\"");

WriteLiteral(">\r\n    <div>\r\n");

WriteLiteral("        ");

            
            #line 9 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
   // CheckBoxFor writes a checkbox plus a hidden input set to false, so an unchecked box still
   // posts Available=false. Its place inside .bootstrap-switches is what makes the script turn it
   // into a switch.
   Write(Html.CheckBoxFor(m => m.Available));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <span>");

            
            #line 10 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
         Write(LocalResources.RequestorModule._AllUsersBase.EnabledInTopMenu);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" style=\"margin-top: 20px;\"");

WriteLiteral(">\r\n    <div><input");

// A plain input with no name that is disabled and checked. It always shows checked and never posts
// a value, so the model has no field for administrators.
WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" disabled=\"disabled\"");

WriteLiteral(" checked=\"checked\"");

WriteLiteral(" id=\"cbAdministrators\"");

WriteLiteral(" /> <label");

WriteLiteral(" for=\"cbAdministrators\"");

WriteLiteral(">");

            
            #line 15 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                     Write(LocalResources.RequestorModule._AllUsersBase.AllAdministrators);

            
            #line default
            #line hidden
WriteLiteral("</label></div>\r\n    <div>");

            
            #line 16 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
    
            
            #line default
            #line hidden
            
            #line 16 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
// The explicit id replaces the default id, which would be Operators. This lets the label's
// for="cbOperators" point at this box, so clicking the label toggles it.
Write(Html.CheckBoxFor(model => model.Operators, new { id = "cbOperators" }));

            
            #line default
            #line hidden
            
            #line 16 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                          

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteLiteral(" for=\"cbOperators\"");

WriteLiteral(">");

            
            #line 16 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                                                                                                         Write(LocalResources.RequestorModule._AllUsersBase.AllOperators);

            
            #line default
            #line hidden
WriteLiteral("</label></div>\r\n    <div>");

            
            #line 17 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
    
            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
// Same pattern as the operators box: the id cbSmartUsers is set so the label's for attribute
// matches.
Write(Html.CheckBoxFor(model => model.SmartUsers, new { id = "cbSmartUsers" }));

            
            #line default
            #line hidden
            
            #line 17 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                              

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteLiteral(" for=\"cbSmartUsers\"");

WriteLiteral(">");

            
            #line 17 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                                                                                                            Write(LocalResources.RequestorModule._AllUsersBase.AllSmartUsers);

            
            #line default
            #line hidden
WriteLiteral("</label></div>\r\n    <div>");

            
            #line 18 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
    
            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
// Same pattern again, with the id cbEndUsers tying the box to its label.
Write(Html.CheckBoxFor(model => model.EndUsers, new { id = "cbEndUsers" }));

            
            #line default
            #line hidden
            
            #line 18 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                         

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteLiteral(" for=\"cbEndUsers\"");

WriteLiteral(">");

            
            #line 18 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                                                                                                       Write(LocalResources.RequestorModule._AllUsersBase.AllEndUsers);

            
            #line default
            #line hidden
WriteLiteral("</label></div>\r\n    <div>");

            
            #line 19 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
    
            
            #line default
            #line hidden
            
            #line 19 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
// The id cbIndividualAccess is also the selector the script's change handler uses to show or hide
// the table below.
Write(Html.CheckBoxFor(model => model.IndividualAccess, new { id = "cbIndividualAccess" }));

            
            #line default
            #line hidden
            
            #line 19 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                                       

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteLiteral(" for=\"cbIndividualAccess\"");

WriteLiteral(">");

            
            #line 19 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                                                                                                                     Write(LocalResources.RequestorModule._AllUsersBase.IndividualApproach);

            
            #line default
            #line hidden
WriteLiteral("</label></div>\r\n</div>\r\n\r\n<table");

WriteLiteral(" id=\"tableIndividualAccess\"");

// Composes the class attribute from "body-form" plus "hidden" when IndividualAccess is false. For
// example, IndividualAccess=false gives class="body-form hidden", so the table starts out hidden.
WriteAttribute("class", Tuple.Create(" class=\"", 1337), Tuple.Create("\"", 1397)
            
            #line 22 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
, Tuple.Create(Tuple.Create("", 1345), Tuple.Create("body-form", 1345), true)
, Tuple.Create(Tuple.Create(" ", 1354), Tuple.Create<System.Object, System.Int32>((!Model.IndividualAccess ? "hidden" : "")
            
            #line default
            #line hidden
, 1355), false)
);

WriteLiteral(" style=\"margin-top: 10px;\"");

WriteLiteral(">\r\n    <tr>\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 24 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                   Write(Html.LabelFor(m => m.OperatorGroupsIds));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 26 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
       // The field name passed is OperatorGroupsIds, the same property the label above refers to,
       // so posted selections bind to that property. Model.OperatorGroups supplies the items.
       Write(Html.OperatorGroupsAjaxSelect2("OperatorGroupsIds", Model.OperatorGroups, new { id = "listboxOperatorGroups", multiple = "multiple" }, "100%"));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 30 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                   Write(Html.LabelFor(m => m.InternalGroupsIds));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 32 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
       // Same arrangement for internal groups: the field name matches InternalGroupsIds, and
       // Model.InternalGroups supplies the items.
       Write(Html.InternalGroupsAjaxSelect2("InternalGroupsIds", Model.InternalGroups, new { id = "listboxInternalGroups", multiple = "multiple" }, "100%"));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 36 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                   Write(Html.LabelFor(m => m.CustomersIds));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 38 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
       // ListBoxFor writes a multi-select named CustomersIds. Items whose values appear in
       // Model.CustomersIds are written as selected.
       Write(Html.ListBoxFor(m => m.CustomersIds, Model.Customers, new { id = "listboxCustomers", @class = "searchable", style = "width: 600px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral("><label");

WriteLiteral(" for=\"listboxUsers\"");

WriteLiteral(">");

            
            #line 42 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                                                                            Write(LocalResources.RequestorModule._AllUsersBase.UsersIndividually);

            
            #line default
            #line hidden
WriteLiteral("</label></th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 44 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
       // The server writes the current options from Model.Users, and selections post as
       // UsersProviderKeys. The script later attaches select2 to this list box by its id,
       // listboxUsers.
       Write(Html.ListBoxFor(m => m.UsersProviderKeys, Model.Users, new { id = "listboxUsers", style = "width: 600px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n    </tr>\r\n</table>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Only checkboxes inside .bootstrap-switches become switches, which here means just the Available
// box. The access checkboxes stay plain. With minimumInputLength 0, the user search can query even
// before anything is typed.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\".bootstrap-switches input[type=\'ch" +
"eckbox\']\").bootstrapSwitch();\r\n        $(\"#cbIndividualAccess\").change(function" +
 " () {\r\n            if ($(this).is(\':checked\')) {\r\n                $(\'#tableIndiv" +
"idualAccess\').show();\r\n            } else {\r\n                $(\'#tableIndividualA" +
"ccess\').hide();\r\n            }\r\n        });\r\n\r\n        $(\"#listboxUsers\").selec" +
"t2({\r\n            minimumInputLength: 0,\r\n            multiple: true,\r\n           " +
" width: \'resolve\',\r\n            placeholder: \"");

            
            #line 67 "..\..\Views\LocalResources_RequestorModule\_AllUsersBase.cshtml"
                     // Inserts the localized Search text as the select2 placeholder.
                     Write(GlobalResources.Global.Search);

            
            #line default
            #line hidden
// Each query POSTs pageSize 10, the page number (1 when select2 gives none) and the typed term, at
// most once per 250 ms. The more flag compares items served so far with the total. For example,
// PageNum 2 with PageSize 10 and Total 25 gives 20 < 25, so page 3 is requested on scroll; PageNum
// 3 gives 30 < 25, false, and paging stops. RQ_URL and both format functions must exist as globals
// before this runs.
WriteLiteral("\",\r\n            ajax: {\r\n                url: RQ_URL + \'/Account/UsersForSele" +
"ct2Ajax\',\r\n                type: \"POST\",\r\n                dataType: \'json\',\r\n    " +
"            delay: 250,\r\n                data: function (params) {\r\n              " +
"      return {\r\n                        pageSize: 10,\r\n                        pageN" +
"um: params.page || 1,\r\n                        term: params.term,\r\n               " +
"     };\r\n                },\r\n                processResults: function (data, par" +
"ams) {\r\n                    params.page = data.PageNum;\r\n\r\n                    r" +
"eturn {\r\n                        results: data.Results,\r\n                        p" +
"agination: {\r\n                            more: (data.PageNum * data.PageSize) < da" +
"ta.Total\r\n                        }\r\n                    };\r\n                }" +
",\r\n                cache: true,\r\n            },\r\n            escapeMarkup: functio" +
"n (markup) { return markup; },\r\n            templateResult: formatUsersForSelect2Aj" +
"axData,\r\n            templateSelection: formatUsersForSelect2AjaxElement,\r\n        }" +
");\r\n\r\n    });\r\n\r\n\r\n</script>");

        }
    }
}
#pragma warning restore 1591
