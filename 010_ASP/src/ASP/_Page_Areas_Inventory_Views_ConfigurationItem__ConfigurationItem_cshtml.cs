/*
 * Renders an editing form for a configuration item model: name, type, impact and description
 * inputs, one input group for each field value that has items, then location, department, work
 * position, user and technical support pickers, and finally a script block. Execute writes
 * everything in document order, so the hidden inputs and JSON arrays it emits already exist when
 * the script runs on document ready. The script turns the two user pickers into select2 boxes that
 * page through users by AJAX. It preselects the saved departments, work positions, users and
 * supports, and replaces the field groups with server-rendered HTML whenever the type selection
 * changes.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using RequestorWebMVC.Areas.Inventory.Models;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using RequestorWebMVC.App_Start;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Strongly typed view over ConfigurationItemModel; every Model access below reads that
    /// instance, and the lambdas passed to the Html helpers name its properties so posted values
    /// bind back to the same names.
    /// </summary>
    public class _Page_Areas_Inventory_Views_ConfigurationItem__ConfigurationItem_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ConfigurationItemModel>
    {
        public _Page_Areas_Inventory_Views_ConfigurationItem__ConfigurationItem_cshtml()
        {
        }
        
        /// <summary>
        /// Casts the running HttpApplication to global_asax; the cast throws InvalidCastException
        /// if the context's application instance is any other type.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Emits the whole form in a single pass; each Write HTML-encodes its value unless wrapped
        /// in Html.Raw, while WriteLiteral emits markup exactly as given.
        /// </summary>
        public override void Execute()
        {
            
            #line 1 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                  
    var versionQueryString = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
WriteLiteral("\r\n");


#line 7 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
// The attachment identifier travels twice: as this hidden field so it is posted with the form, and
// later as a JavaScript string for client code.
Write(Html.HiddenFor(m => m.IdentifierForAsyncAttachments));

#line default
#line hidden
WriteLiteral(@"

<section>
    <div>
        <table class=""body-form inventory-table"">
            <tr>
                <th>");

#line 11 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
               Write(Html.DisplayNameFor(m => m.Name));

#line default
#line hidden
WriteLiteral("</th>\r\n                <td class=\"form-required\" colspan=\"3\">\r\n");

WriteLiteral("                    ");

#line 13 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
               // The name box carries the input-text radius styling and a fixed width of 29
               // characters; its validation message is placed next to it inside a strong element.
               Write(Html.TextBoxFor(m => m.Name, new {@class="input-text radius", size="29"}));

#line default
#line hidden
WriteLiteral("\r\n                    <strong>");

#line 14 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                        Write(Html.ValidationMessageFor(m => m.Name));

#line default
#line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th>");

#line 18 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
               Write(LocalResources.Inventory.ConfigurationItem.New.Type);

#line default
#line hidden
WriteLiteral("</th>\r\n                <td id=\"chooseTypes\">\r\n");

WriteLiteral("                    ");

#line 20 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
               // The type picker is a tree: the roots are Model.Categories, each node's children
               // are listed sorted by Name, Id supplies the option value and Name its text. The
               // searchable class and the chooseTypes cell id are what the script later uses to
               // detect a type change.
               Write(Html.DropDownListTreeFor(m => m.SelectedCategory, Model.Categories, m => m.Children.OrderBy(x=>x.Name).ToList(), m => m.Id, m => m.Name, htmlAttributes: new Dictionary<string, object> { {"class", "searchable"}, }));

#line default
#line hidden
WriteLiteral("\r\n                </td>\r\n                <th>");

#line 22 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
               Write(LocalResources.Inventory.ConfigurationItem.New.Impact);

#line default
#line hidden
WriteLiteral("</th>\r\n                <td>\r\n");

WriteLiteral("                    ");

#line 24 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
               // Impacts are sorted by Position before being mapped to options, with the numeric
               // Id turned into the option value string, so the list order follows Position rather
               // than Id or text.
               Write(Html.DropDownListFor(m => m.SelectedImpact, Model.Impacts.OrderBy(or => or.Position).ToList().Select(sl => new SelectListItem{Text = sl.Text, Value = sl.Id.ToString()}), new {@class="searchable"}));

#line default
#line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <th>");

#line 27 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
               Write(Html.DisplayNameFor(m => m.Description));

#line default
#line hidden
WriteLiteral("</th>\r\n                <td colspan=\"3\">");

#line 28 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                           // A text area of 5 rows by 35 columns, with no extra HTML attributes.
                           Write(Html.TextAreaFor(m => m.Description, 5, 35, new{} ));

#line default
#line hidden
WriteLiteral(" </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n    <div id=\"fields\">\r\n");

#line 32 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
      // j counts only the field groups actually rendered, and it becomes the FieldValues index in
      // every posted input name below.
      int j = 0;    

#line default
#line hidden
WriteLiteral("\r\n");

#line 33 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
 foreach (var field in Model.FieldValues)
    {
        // Fields without items produce no header or inputs, and j is not advanced for them, so the
        // indices stay zero-based and contiguous for the model binder. For example, with fields A
        // (2 items), B (0 items) and C (1 item), A is posted as FieldValues[0] and C as
        // FieldValues[1].
        if (field.Items.Count > 0)
        {
#line default
#line hidden
WriteLiteral("            <hr class=\"hr-edge\">\r\n");

WriteLiteral("            <h2>");

#line 36 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
           Write(field.Name);

#line default
#line hidden
WriteLiteral(" </h2>\r\n");

#line 37 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
            foreach (var item in field.Items)
            {
#line default
#line hidden
WriteLiteral("                <input type=\"hidden\"");

// Each item's Id is posted back so the server can tell which existing item the edited value
// belongs to.
WriteAttribute("value", Tuple.Create(" value=\"", 2031), Tuple.Create("\"", 2047)
, Tuple.Create(Tuple.Create("", 2039), Tuple.Create<System.Object, System.Int32>(item.Id
, 2039), false)
);

// The name is assembled from literal and dynamic parts as FieldValues[j].Items[item.Index].Id. For
// example, with j = 1 and item.Index = 3 it becomes FieldValues[1].Items[3].Id. The item position
// therefore comes from item.Index, not from the loop order.
WriteAttribute("name", Tuple.Create(" name=\"", 2048), Tuple.Create("\"", 2096)
, Tuple.Create(Tuple.Create("", 2055), Tuple.Create("FieldValues[", 2055), true)
, Tuple.Create(Tuple.Create("", 2067), Tuple.Create<System.Object, System.Int32>(j
, 2067), false)
, Tuple.Create(Tuple.Create("", 2073), Tuple.Create("].Items[", 2073), true)
, Tuple.Create(Tuple.Create("", 2081), Tuple.Create<System.Object, System.Int32>(item.Index
, 2081), false)
, Tuple.Create(Tuple.Create("", 2092), Tuple.Create("].Id", 2092), true)
);

WriteLiteral(" />\r\n");

#line 38 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
           // The item's editor template receives the group counter as an index entry in its view
           // data, so it can build input names matching the hidden Id above.
           Write(Html.EditorFor(f => item, new { index = j}));

#line default
#line hidden
#line 38 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                                           ;
            }
            // Incremented once for each group that was rendered, after all of that group's items.
            j++;
        }
    }

#line default
#line hidden
WriteLiteral("    </div>\r\n    <div id=\"Location\">\r\n        <hr class=\"hr-edge\">\r\n        <h2>");

#line 44 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
       Write(LocalResources.Inventory.ConfigurationItem.New.Location);

#line default
#line hidden
WriteLiteral(" </h2>\r\n        <div class=\"field-form\">\r\n            <div class=\"field-form-label\">");

#line 46 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                                     Write(LocalResources.Inventory.ConfigurationItem.New.Location);

#line default
#line hidden
WriteLiteral(" </div>\r\n            <div>\r\n");

WriteLiteral("                ");

#line 48 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
           // The location tree is built the same way as the type tree, with children sorted by
           // Name, but without the searchable class.
           Write(Html.DropDownListTreeFor(m => m.SelectedLocation, Model.Locations, m => m.Children.OrderBy(x=>x.Name).ToList(), m => m.Id, m => m.Name ));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n");

#line 51 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
         // The department block appears only when the model has a Department. That Department
         // becomes the single root of the tree, and its Departments supply the children.
         if (Model.Department != null)
        {
#line default
#line hidden
WriteLiteral("        <div class=\"field-form\">\r\n            <div class=\"field-form-label\">");

#line 53 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                                     Write(LocalResources.Inventory.ConfigurationItem.New.Department);

#line default
#line hidden
WriteLiteral(" </div>\r\n            <div>\r\n");

WriteLiteral("               ");

#line 55 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
          // Multiple selection is allowed. The treeDepartment id is the hook the script uses to
          // preselect the ids from departmentIds once the page loads.
          Write(Html.DropDownListTreeFor(m => m.SelectedDepartmentIds, new List<DepartmentNode>{Model.Department}, m => m.Departments, m => m.Id, m => m.Title, htmlAttributes: new Dictionary<string, object> { {"id", "treeDepartment"}, {"multiple", "multiple"}, {"class", "searchable"}}));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n");

#line 58 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
        }
        

#line default
#line hidden
WriteLiteral("        ");

#line 59 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
        // Work positions are offered only when a department exists and the list is non-null and
        // non-empty. Null is checked before Count, so a null list skips the block instead of
        // throwing.
        if (Model.Department != null && Model.WorkPositions != null && Model.WorkPositions.Count > 0)
        {
#line default
#line hidden
// The label here is literal text rather than a resource lookup like the other labels.
WriteLiteral("        <div class=\"field-form\">\r\n            <div class=\"field-form-label\">Pracovní" +
" pozice </div>\r\n            <div>\r\n");

WriteLiteral("                ");

#line 62 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
           // This tree is rooted at Model.WorkPositions with WorkPositions as the children
           // selector. The treeWorkPosition id lets the script preselect workPositionIds.
           Write(Html.DropDownListTreeFor(m => m.SelectedWorkPositionIds, Model.WorkPositions, m => m.WorkPositions, m => m.Id, m => m.Title, htmlAttributes: new Dictionary<string, object> { {"id", "treeWorkPosition"}, {"multiple", "multiple"}, {"class", "searchable"}}));

#line default
#line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n");

#line 65 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
        }

#line default
#line hidden
WriteLiteral("    </div>\r\n    <div id=\"Users\">\r\n        <hr class=\"hr-edge\">\r\n        <h2>");

#line 68 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
       Write(LocalResources.Inventory.ConfigurationItem.New.Users);

#line default
#line hidden
WriteLiteral(" </h2>\r\n        <div class=\"field-form\">\r\n            <div class=\"field-form-label\">");

#line 70 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                                     Write(LocalResources.Inventory.ConfigurationItem.New.Users);

#line default
#line hidden
WriteLiteral(" </div>\r\n            <div>\r\n");

WriteLiteral("        ");

#line 72 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
   // The options come from AvaibleUsers. The selectedUsers id is what the script turns into an
   // AJAX-backed select2 box, so the options served by UsersForSelect2Ajax, not this list, drive
   // searching.
   Write(Html.DropDownListFor(m => m.Users, Model.AvaibleUsers, new { @id = "selectedUsers", @class="multiple", placeholder = GlobalResources.Global.Search}));

#line default
#line hidden
WriteLiteral("\r\n");

#line 73 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
         // Saved users are handed to the script through a hidden input holding their comma-joined
         // values. For example, users 5 and 9 give value "5,9", which the script splits back into
         // an array.
         if (Model.Users != null && Model.Users.Count > 0)
        {    

#line default
#line hidden
WriteLiteral("                    <input type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4453), Tuple.Create("\"", 4500)
, Tuple.Create(Tuple.Create("", 4461), Tuple.Create<System.Object, System.Int32>(string.Join(",", Model.Users.ToList())
, 4461), false)
);

WriteLiteral(" class=\"listboxUsers\" />\r\n");

#line 75 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
        }    

#line default
#line hidden
WriteLiteral("            </div>\r\n        </div>\r\n\r\n        <div class=\"field-form\">\r\n            <div" +
" class=\"field-form-label\">");

#line 80 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                                     Write(LocalResources.Inventory.ConfigurationItem.New.TechnicalSupports);

#line default
#line hidden
WriteLiteral(" </div>\r\n            <div>\r\n");

WriteLiteral("                ");

#line 82 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
           // Same pattern as the users picker but for technical supports, sharing the same
           // AvaibleUsers source and the same AJAX endpoint.
           Write(Html.DropDownListFor(m => m.TechnicalSupports, Model.AvaibleUsers, new { @id = "technicalSupport", @class="multiple", placeholder = GlobalResources.Global.Search}));

#line default
#line hidden
WriteLiteral("\r\n");

#line 83 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                // As with users, the saved supports are joined with commas into a hidden input of
                // class listboxTechnicalSupport, which the script reads and splits.
                if (Model.TechnicalSupports != null && Model.TechnicalSupports.Count > 0)
                {    

#line default
#line hidden
WriteLiteral("                    <input type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 5095), Tuple.Create("\"", 5154)
, Tuple.Create(Tuple.Create("", 5103), Tuple.Create<System.Object, System.Int32>(string.Join(",", Model.TechnicalSupports.ToList())
, 5103), false)
);

WriteLiteral(" class=\"listboxTechnicalSupport\" />\r\n");

#line 85 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                }    

#line default
#line hidden
WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n</section>\r\n\r\n\r\n\r\n<script type=\"t" +
"ext/javascript\">\r\n    var identifierForAsyncAttachments = \'");

#line 93 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                                    // The identifier is written between single quotes as a
                                    // JavaScript string; Write HTML-encodes it.
                                    Write(Model.IdentifierForAsyncAttachments);

#line default
#line hidden
WriteLiteral("\';\r\n    var workPositionIds = ");

#line 94 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                     // The selected ids are serialized as a JSON array and emitted raw so they
                     // form a JavaScript array literal. SelectedWorkPositionIds must not be null,
                     // because ToArray throws ArgumentNullException on a null source.
                     Write(Html.Raw(JsonConvert.SerializeObject(Model.SelectedWorkPositionIds.ToArray())));

#line default
#line hidden
WriteLiteral("\r\n    var departmentIds = ");

#line 95 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                   // Same serialization for department ids; for two departments 4 and 7 the script
                   // receives departmentIds = [4,7].
                   Write(Html.Raw(JsonConvert.SerializeObject(Model.SelectedDepartmentIds.ToArray())));

#line default
#line hidden
// The select2 box needs two typed characters before querying. It requests pages of 10, sending the
// current page (1 when none is set) and the search term. More pages are offered while PageNum
// times PageSize is below Total. For example, page 2 of 10 with Total 25 gives 20 < 25, so more
// results are loaded, while page 3 gives 30 < 25, so loading stops.
WriteLiteral(@"

    $(document).ready(function () {

        $(""#technicalSupport"").select2({
            minimumInputLength: 2,
            multiple: true,
            width: 'resolve',
            placeholder: """);

#line 102 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                       Write(GlobalResources.Global.Search);

#line default
#line hidden
// This escapeMarkup replaces each of & < > ' and " in string markup with a numeric entity built
// from its character code, so "<" becomes "&#60;". Non-string markup is returned unchanged.
WriteLiteral(@""",
            ajax: {
                url: RQ_URL + '/Account/UsersForSelect2Ajax',
                type: ""POST"",
                dataType: 'json',
                delay: 250,
                data: function (params) {
                    return {
                        pageSize: 10,
                        pageNum: params.page || 1,
                        term: params.term,
                    };
                },
                processResults: function (data, params) {
                    params.page = data.PageNum;

                    return {
                        results: data.Results,
                        pagination: {
                            more: (data.PageNum * data.PageSize) < data.Total
                        }
                    };
                },
                cache: true,
            },
            escapeMarkup: function (markup) { return typeof markup !== 'string' ? markup : markup.replace(/[&<>'""]/g, function (c) { return '&#' + c.charCodeAt(0) + ';'; }); },
        });

        $(""#selectedUsers"").select2({
            minimumInputLength: 2,
            multiple: true,
            width: 'resolve',
            placeholder: """);

#line 133 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                       Write(GlobalResources.Global.Search);

#line default
#line hidden
// Configured like the technical support box, except that escapeMarkup returns markup unchanged and
// two formatter functions render the result list and the chosen items.
WriteLiteral(@""",
            ajax: {
                url: RQ_URL + '/Account/UsersForSelect2Ajax',
                type: ""POST"",
                dataType: 'json',
                delay: 250,
                data: function (params) {
                    return {
                        pageSize: 10,
                        pageNum: params.page || 1,
                        term: params.term,
                    };
                },
                processResults: function (data, params) {
                    params.page = data.PageNum;

                    return {
                        results: data.Results,
                        pagination: {
                            more: (data.PageNum * data.PageSize) < data.Total
                        }
                    };
                },
                cache: true,
            },
            escapeMarkup: function (markup) { return markup; },
            templateResult: formatUsersForSelect2AjaxData,
            templateSelection: formatUsersForSelect2AjaxElement,
        });

        if($(""#treeDepartment"").length > 0)
        {
            $(""#treeDepartment"").val(departmentIds).trigger(""change"");
        }
        if($(""#treeWorkPosition"").length > 0)
        {
            $(""#treeWorkPosition"").val(workPositionIds).trigger(""change"");
        }

        var value2 = $('input[type=""hidden""].listboxTechnicalSupport').val();

        if (value2) {
            var portalGroupsIds2 = $('input[type=""hidden""].listboxTechnicalSupport').val().split(',');
            $('#technicalSupport').val(portalGroupsIds2).trigger(""change"");
        }


        var value = $('input[type=""hidden""].listboxUsers').val();

        if (value) {
            var portalGroupsIds = $('input[type=""hidden""].listboxUsers').val().split(',');
            $('#selectedUsers').val(portalGroupsIds).trigger(""change"");
        }

        $(""#chooseTypes"").on('change', 'select', function () {
            LoadFields();
        });

        //LoadFields();
    });

    function SetValue(element)
    {
        var value = $(element).prop(""checked"");
        $(element).parent().find("".checkboxVal"").val(value);
    }

    function LoadFields()
    {
        OnAjaxBegin(Localization_LoadingTickets);
        //$(""#fields"").load('");

#line 210 "..\..\Areas\Inventory\Views\ConfigurationItem\_ConfigurationItem.cshtml"
                       Write(Url.Action("PartialFields"));

#line default
#line hidden
// Posts the currently selected category id to PartialFields and replaces the whole #fields div
// with the returned HTML. Inputs rendered earlier by the field loop are therefore discarded on
// every type change. A failed request shows the server's response text in an alert, and
// OnAjaxComplete is attached through done.
WriteLiteral(@"' + ""/"" + );

        $.post(
        RQ_URL + '/Inventory/ConfigurationItem/PartialFields',
        {
            id: $(""#SelectedCategory"").val(),
        },
        function (data) {
            $(""#fields"").html(data);
        },
        ""html""
        )
        .fail(function (error) { alert(error.responseText); })
        .done(function () { OnAjaxComplete(); });
    }


</script>
");

        }
    }
}
