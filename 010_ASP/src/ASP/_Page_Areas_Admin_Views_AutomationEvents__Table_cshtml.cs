/*
 * Renders the admin table of automation events as HTML, followed by a jQuery script that makes the
 * rows interactive. There is one row per event, sorted by Index, or a single placeholder row when
 * the list is empty. Each row carries the event Id in a data-automationevent-id attribute. The
 * script reads that Id back for the enable switch, which posts to DisableOrEnable, and for drag
 * reordering, which posts the new order to SortAutomationEvent. Delete links are intercepted so
 * that a confirmation dialog runs before the browser follows them.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Core;
    using Requestor.Application.Security;
    using Requestor.Application.Interfaces;
    using Requestor.Application.Services;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    
    
    /// <summary>
    /// The model is a List of AutomationEvent. Execute reads Model.Count before anything else, so a
    /// null model would throw a NullReferenceException while the table head is already written.
    /// </summary>
    public class _Page_Areas_Admin_Views_AutomationEvents__Table_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<Requestor.Domain.Model.Entities.AutomationEvent>> {
        
        public _Page_Areas_Admin_Views_AutomationEvents__Table_cshtml() {
        }
        
        /// <summary>
        /// Casts the running HttpApplication to global_asax. The cast throws InvalidCastException
        /// if the application object is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes the markup strictly in document order. Tags are split across several WriteLiteral
        /// calls, so an opening fragment and its closing fragment can be many statements apart and
        /// must stay paired when the markup is edited.
        /// </summary>
        public override void Execute() {
WriteLiteral("\r\n<table");

WriteLiteral(" class=\"table table-bordered table-background-header\"");

WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th");

// The narrow first header column sits above the drag-handle cell that each row places first.
WriteLiteral(" style=\"width:10px;\"");

WriteLiteral("></th>\r\n            <th>");

            
            #line 15 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
Write(LocalResources.Administration.AutomationEvents._Table.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 16 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
Write(LocalResources.Administration.AutomationEvents._Table.Area);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 17 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
Write(LocalResources.Administration.AutomationEvents._Table.Events);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 18 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
Write(LocalResources.Administration.AutomationEvents._Table.NumberOfConditions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 19 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
Write(LocalResources.Administration.AutomationEvents._Table.NumberOfActions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 20 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
Write(LocalResources.Administration.AutomationEvents._Table.Allowed);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 21 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody");

// This id is the anchor that the script uses to find the enable checkboxes and to make the rows
// sortable. Renaming it requires changing both selectors in the script.
WriteLiteral(" id=\"tableBodyOfAutomationEvent\"");

WriteLiteral(">\r\n");

            
            #line 24 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
        // With zero events the else branch writes one full-width message row instead of data rows.
        if (Model.Count > 0)
        {

            
            #line default
            #line hidden
            
            #line 26 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
             // LINQ OrderBy is stable, so events with equal Index values keep their list order.
             // Sorting by Index makes the rows match the order last saved through
             // SortAutomationEvent.
             foreach (var automationEvent in Model.OrderBy(or => or.Index))
            {

            
            #line default
            #line hidden
WriteLiteral("                <tr");

// The Id written here is the only link between a row and its event on the client. The switch
// handler reads it through closest("tr").data, and the sortable update collects it with toArray.
WriteLiteral(" data-automationevent-id=\"");

            
            #line 28 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                                                 Write(automationEvent.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <td><div");

// Dragging starts only from this div, because the sortable is configured with handle ".handle".
WriteLiteral(" class=\"handle\"");

WriteLiteral("></div></td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 31 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                   // Builds a link to the Edit action of the current controller, with the event Id
                   // as the id route value and the event name as the link text.
                   Write(Html.ActionLink(automationEvent.Name, "Edit", new { id = automationEvent.Id }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 34 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                   Write(automationEvent.Area.GetText());

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td>\r\n");

            
            #line 36 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                         // One icon is written per source. An event with no sources leaves this
                         // cell empty.
                         foreach (var item in automationEvent.Sources)
                        {
                            // The icon starts empty, and the default branch keeps it empty for any
                            // source not listed below.
                            string icon = "";

                            switch (item.Event)
                            {
                                // Several sources share one icon. For example, UserUpdated and
                                // Edit_Entity both produce fa-pencil, and they are told apart only
                                // by the tooltip text.
                                case AutomationEventSourceEnum.CreateNewTicket:
                                case AutomationEventSourceEnum.CustomerCreated:
                                case AutomationEventSourceEnum.UserCreated:
                                    icon = "fa-asterisk";
                                    break;
                                case AutomationEventSourceEnum.Recurrence_Finalize:
                                    icon = "fa-repeat";
                                    break;
                                case AutomationEventSourceEnum.User_Assign2ORG:
                                    icon = "fa-sitemap";
                                    break;
                                case AutomationEventSourceEnum.Edit_Entity:
                                case AutomationEventSourceEnum.UserUpdated:
                                    icon = "fa-pencil";
                                    break;
                                case AutomationEventSourceEnum.Delet_Entity:
                                case AutomationEventSourceEnum.UserDeleted:
                                    icon = "fa-trash-o";
                                    break;
                                case AutomationEventSourceEnum.VisualTemplate_Entity:
                                    icon = "fa-layer-group";
                                    break;
                                case AutomationEventSourceEnum.TicketCustomFormChange:
                                    icon = "fa-wpforms";
                                    break;
                                default:
                                    break;
                            }

            
            #line default
            #line hidden
WriteLiteral("                            <i");

// The class value joins the fixed "fa" with a space and the chosen icon, giving "fa fa-repeat" for
// Recurrence_Finalize. With an empty icon only the "fa" prefix and the space remain.
WriteAttribute("class", Tuple.Create(" class=\"", 3360), Tuple.Create("\"", 3376)
, Tuple.Create(Tuple.Create("", 3368), Tuple.Create("fa", 3368), true)
, Tuple.Create(Tuple.Create(" ", 3370), Tuple.Create<System.Object, System.Int32>(icon
, 3371), false)
);

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-toggle=\'tooltip\'");

// The tooltip text comes from the source's GetText(). The data-toggle attribute is what the
// initBsTooltip call at the end of the script acts on.
WriteAttribute("title", Tuple.Create(" title=\"", 3418), Tuple.Create("\"", 3458)
, Tuple.Create(Tuple.Create("", 3426), Tuple.Create(
#line 74 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                                                                                  item.Event.GetText()

#line default
#line hidden
, 3426), false)
);

WriteLiteral("></i>\r\n");

            
            #line 75 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 78 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                   // Only the count of conditions is shown here. The conditions themselves are
                   // edited through the Edit action.
                   Write(automationEvent.Conditions.Count);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 81 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                   Write(automationEvent.Actions.Count);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td");

WriteLiteral(" style=\"width:100px\"");

WriteLiteral(">\r\n");

            
            #line 83 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                        // The switch shows the inverse of Disabled, so a checked box means the
                        // event is active. The script posts the checked state as enable, keeping
                        // the same sense.
                        bool enable = !automationEvent.Disabled;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                        ");

            
            #line 85 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                   // Renders a plain checkbox bound to the local enable value. The script later
                   // turns each checkbox inside the table body into a mini bootstrap switch, whose
                   // size matches this class.
                   Write(Html.CheckBoxFor(m => enable, new { @class = "bootstrap-switch-mini" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td");

WriteLiteral(" style=\"width:100px;\"");

WriteLiteral(">\r\n                        <a");

// Each action link is built with Url.Action on the current controller and passes the event Id as
// the route id.
WriteAttribute("href", Tuple.Create(" href=\"", 4109), Tuple.Create("\"", 4169)
, Tuple.Create(Tuple.Create("", 4116), Tuple.Create<System.Object, System.Int32>(Url.Action("Clone", new { id = automationEvent.Id })
, 4116), false)
);

WriteLiteral(" class=\"jqgrid-bootstrap-table-clone\"");

WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\"", 4229), Tuple.Create("\"", 4266)
, Tuple.Create(Tuple.Create("", 4237), Tuple.Create(
#line 88 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                                                                                                                                      GlobalResources.Global.Clone

#line default
#line hidden
, 4237), false)
);

WriteLiteral(" style=\"color:#fca241\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clone fa-lg\"");

WriteLiteral("></i></a>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 4355), Tuple.Create("\"", 4414)
, Tuple.Create(Tuple.Create("", 4362), Tuple.Create<System.Object, System.Int32>(Url.Action("Edit", new { id = automationEvent.Id })
, 4362), false)
);

WriteLiteral(" class=\"jqgrid-bootstrap-table-edit\"");

WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\"", 4473), Tuple.Create("\"", 4509)
, Tuple.Create(Tuple.Create("", 4481), Tuple.Create(
#line 89 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                                                                                                                                       GlobalResources.Global.Edit

#line default
#line hidden
, 4481), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil-square-o fa-lg\"");

WriteLiteral("></i></a>\r\n                        <a");

// The Delete href is not followed directly. The deleteLink class lets the script cancel the click
// and keep this URL as the target for the confirmation dialog.
WriteAttribute("href", Tuple.Create(" href=\"", 4586), Tuple.Create("\"", 4647)
, Tuple.Create(Tuple.Create("", 4593), Tuple.Create<System.Object, System.Int32>(Url.Action("Delete", new { id = automationEvent.Id })
, 4593), false)
);

WriteLiteral(" class=\"deleteLink jqgrid-bootstrap-table-delete\"");

WriteAttribute("title", Tuple.Create(" title=\'", 4697), Tuple.Create("\'", 4735)
, Tuple.Create(Tuple.Create("", 4705), Tuple.Create(
#line 90 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                                                                                                                                                                        GlobalResources.Global.Delete

#line default
#line hidden
, 4705), false)
);

WriteLiteral(" data-toggle=\'tooltip\'");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o fa-lg\"");

WriteLiteral("></i></a>\r\n\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 95 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 96 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("            <tr>\r\n                <td");

// The colspan of 8 matches the eight header cells: handle, Name, Area, Events, conditions,
// actions, Allowed and Actions.
WriteLiteral(" colspan=\"8\"");

WriteLiteral(">");

            
            #line 99 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
                         Write(LocalResources.Administration.AutomationEvents._Table.AutomationEventsDoNotExist);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n");

            
            #line 101 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
        }

            
            #line default
            #line hidden
// The script runs on document ready. It needs an element with id dialog-confirm and a global
// RQ_URL base path to be present on the page.
WriteLiteral("    </tbody>\r\n</table>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The dialog is created with autoOpen false, so it appears only when a delete link is clicked. A
// switch change posts the row's id and the new checked state to DisableOrEnable. If the request
// fails, the response text is shown in an alert, and the done and success callbacks do nothing.
// Delete clicks call preventDefault and keep the link's href in targetUrl for the Yes button.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({\r\n    " +
"        autoOpen: false,\r\n            modal: true,\r\n            resizable: f" +
"alse,\r\n            width: \'auto\',\r\n            height: \'auto\',\r\n        });" +
"\r\n\r\n        $(\"#tableBodyOfAutomationEvent input[type=\'checkbox\']\").bootstrapS" +
"witch({size: \"mini\"});\r\n        $(\"#tableBodyOfAutomationEvent input[type=" +
"\'checkbox\']\").on(\'switchChange.bootstrapSwitch\', function (event, state) {\r\n" +
"            var id = $(this).closest(\"tr\").data(\"automationevent-id\");\r\n    " +
"        $.post(\r\n                 RQ_URL + \"/AutomationEvents/DisableOrEnabl" +
"e\",\r\n                 {\r\n                    id: id,\r\n                " +
"    enable: $(this).is(\":checked\")\r\n                 },\r\n                 " +
"function (data) {\r\n                 },\r\n                 \"json\"\r\n            " +
"     )\r\n                 .fail(function (error) { alert(error.responseText);" +
" })\r\n                 .done(function () { });\r\n        });\r\n\r\n        $(" +
"\".deleteLink\").click(function (e) {\r\n            e.preventDefault();\r\n    " +
"        var targetUrl = $(this).attr(\"href\");\r\n\r\n            $(\"#dialog-con" +
"firm\").dialog({\r\n                buttons: {\r\n                    \"");

            
            #line 137 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
// The localized Yes label is written inside a JavaScript string literal and becomes a button key
// of the dialog. Choosing it navigates to the stored delete URL.
Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\"" +
": function () {\r\n                        window.location.href = targetUr" +
"l;\r\n                    },\r\n                    \"");

            
            #line 140 "..\..\Areas\Admin\Views\AutomationEvents\_Table.cshtml"
// The localized No label becomes the second button key, and choosing it only closes the dialog
// without navigating.
Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// After the handlers are bound, the script starts the tooltips and the sortable rows. On each
// drop, toArray collects the data-automationevent-id of every row in its new displayed order, for
// example ["7","3","5"] after dragging row 7 to the top. That array is posted as sortedIds to
// SortAutomationEvent, and a failure is reported with an alert.
WriteLiteral("\"" +
": function () {\r\n                        $(this).dialog(\"close\");\r\n         " +
"           }\r\n                }\r\n            });\r\n\r\n            $(\"#dialo" +
"g-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        initBsTooltip();\r\n    " +
"    InitSortableAutomationEventRows();\r\n    });\r\n\r\n    function InitSortabl" +
"eAutomationEventRows() {\r\n        $(\"#tableBodyOfAutomationEvent\").sortable" +
"({\r\n            handle: \".handle\",\r\n            update: function (event, " +
"ui) {\r\n                var data = $(this).sortable(\'toArray\', { attribute: " +
"\'data-automationevent-id\' });\r\n\r\n                $.post(\r\n               " +
"     RQ_URL + \"/AutomationEvents/SortAutomationEvent\",\r\n                    {" +
" sortedIds: data },\r\n                    function (data) {\r\n                 " +
"   },\r\n                    \"json\"\r\n                    )\r\n                 " +
"   .fail(function (error) { alert(error.responseText); })\r\n                    " +
".done(function () { });\r\n            }\r\n        });\r\n    }\r\n</script>");

        }
    }
}
#pragma warning restore 1591
