/*
 * Renders the admin table of automatic ticket assignment rules and the script that edits them in
 * place. Each rule becomes a row, ordered by its Index, that carries its Id in a
 * data-automationevent-id attribute. The inline script reads that attribute in two places: when an
 * enable switch is toggled, it posts to DisableOrEnable, and when rows are dragged, it posts the
 * new Id order to SortAutomaticTicketAssignment. Delete links are not followed directly; a
 * confirmation dialog submits a hidden POST form carrying an anti-forgery token to the clicked
 * link's URL. An empty list yields a single message row instead of rule rows.
 */
namespace ASP
{
    using LocalResources;
    using RequestorWebMVC;
    using RequestorWebMVC.Areas.Admin.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;

    /// <summary>
    /// The model is the list of rules to show and must not be null, since Execute reads its Count
    /// to choose between rule rows and the empty message.
    /// </summary>
    public class _Page_Areas_Admin_Views_AutomaticTicketAssignment__Table_cshtml : System.Web.Mvc.WebViewPage<List<AutomaticTicketAssignmentIndexModel>>
    {
        public _Page_Areas_Admin_Views_AutomaticTicketAssignment__Table_cshtml()
        {
        }
        /// <summary>
        /// Returns the running application as global_asax; the direct cast throws
        /// InvalidCastException if the application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the markup strictly in document order. Literal text goes out unencoded through
        /// WriteLiteral, while values passed to Write and WriteAttribute are HTML-encoded.
        /// </summary>
        public override void Execute()
        {

WriteLiteral("<table");

WriteLiteral(" class=\"table table-bordered table-background-header\"");

// The first header cell is kept narrow because it sits above each row's drag handle.
WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th");

WriteLiteral(" style=\"width:10px;\"");

WriteLiteral("></th>\r\n            <th>");

            
            #line 14 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
Write(LocalResources.Administration.AutomaticTicketAssignment._Table.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 15 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
Write(LocalResources.Administration.AutomaticTicketAssignment._Table.Disable);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 16 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody");

// The script selects the switches and the sortable rows through this id, so renaming it means
// changing every selector that uses it.
WriteLiteral(" id=\"tableBodyOfAutomationEvent\"");

WriteLiteral(">\r\n");

            
            #line 19 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
         // An empty list falls through to the else branch, which writes one cell spanning all four
         // header columns.
         if (Model.Count > 0)
        {
            
            #line default
            #line hidden
            
            #line 21 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
             // Rows are sorted by Index without changing the list itself; for Index values 2, 0, 1
             // the rows appear as 0, 1, 2. OrderBy is stable, so two rules with the same Index
             // keep their list order.
             foreach (var automaticTicketAssignment in Model.OrderBy(@or => @or.Index))
            {

            
            #line default
            #line hidden
WriteLiteral("                <tr");

// On the client, this attribute is the only link between a row and its rule. The switch handler
// reads it through jQuery data, and the sortable update collects it from every row in its new
// order.
WriteLiteral(" data-automationevent-id=\"");

            
            #line 23 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                                                 Write(automaticTicketAssignment.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <td><div");

WriteLiteral(" class=\"handle\"");

WriteLiteral("></div></td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 27 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                   // The name links to the Edit action of the current controller, with the rule's
                   // Id as the route value.
                   Write(Html.ActionLink(automaticTicketAssignment.Name, "Edit", new { id = automaticTicketAssignment.Id }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td");

WriteLiteral(" style=\"width:100px\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 30 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                   // CheckBoxFor renders a visible checkbox plus a hidden input of the same name,
                   // and the script's input[type='checkbox'] selector touches only the visible
                   // one. Its checked state comes from Enable. A toggle is sent by the script
                   // through the row's data attribute, not by any form submission.
                   Write(Html.CheckBoxFor(m => automaticTicketAssignment.Enable, new { @class = "bootstrap-switch-mini" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                    <td");

WriteLiteral(" style=\"width:100px;\"");

WriteLiteral(">\r\n                        <a");

// The clone and edit links are ordinary GET links built with Url.Action; only the delete link is
// intercepted by script.
WriteAttribute("href", Tuple.Create(" href=\"", 1258), Tuple.Create("\"", 1328)
            
            #line 33 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
, Tuple.Create(Tuple.Create("", 1265), Tuple.Create<System.Object, System.Int32>(Url.Action("Clone", new { id = automaticTicketAssignment.Id })
            
            #line default
            #line hidden
, 1265), false)
);

WriteLiteral(" class=\"jqgrid-bootstrap-table-clone\"");

WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\"", 1388), Tuple.Create("\"", 1425)
            
            #line 33 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                                                  , Tuple.Create(Tuple.Create("", 1396), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Clone
            
            #line default
            #line hidden
, 1396), false)
);

WriteLiteral(" style=\"color:#fca241\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-clone fa-lg\"");

WriteLiteral("></i></a>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1514), Tuple.Create("\"", 1583)
            
            #line 34 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
, Tuple.Create(Tuple.Create("", 1521), Tuple.Create<System.Object, System.Int32>(Url.Action("Edit", new { id = automaticTicketAssignment.Id })
            
            #line default
            #line hidden
, 1521), false)
);

WriteLiteral(" class=\"jqgrid-bootstrap-table-edit\"");

WriteLiteral(" data-toggle=\'tooltip\'");

WriteAttribute("title", Tuple.Create(" title=\"", 1642), Tuple.Create("\"", 1678)
            
            #line 34 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                                                         , Tuple.Create(Tuple.Create("", 1650), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Edit
            
            #line default
            #line hidden
, 1650), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil-square-o fa-lg\"");

WriteLiteral("></i></a>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1755), Tuple.Create("\"", 1826)
            
            #line 35 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
, Tuple.Create(Tuple.Create("", 1762), Tuple.Create<System.Object, System.Int32>(Url.Action("Delete", new { id = automaticTicketAssignment.Id })
            
            #line default
            #line hidden
, 1762), false)
);

// The click handler binds to the deleteLink class. This href is never navigated to; it is only
// copied into the delete form's action.
WriteLiteral(" class=\"deleteLink jqgrid-bootstrap-table-delete\"");

WriteAttribute("title", Tuple.Create(" title=\'", 1876), Tuple.Create("\'", 1914)
            
            #line 35 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                                                                                               , Tuple.Create(Tuple.Create("", 1884), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Delete
            
            #line default
            #line hidden
, 1884), false)
);

WriteLiteral(" data-toggle=\'tooltip\'");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o fa-lg\"");

WriteLiteral("></i></a>\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 38 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 38 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
             
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("            <tr>\r\n                <td");

WriteLiteral(" colspan=\"4\"");

WriteLiteral(">");

            
            #line 42 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                          // Written only when the model holds no rules.
                          Write(LocalResources.Administration.AutomaticTicketAssignment._Table.NoAutomaticTicketAssignmentFound);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n");

            
            #line 44 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </tbody>\r\n</table>\r\n\r\n");

// The using block writes the form's opening tag and closes it on dispose, so the form holds just
// the anti-forgery token. Before each submit, the form's Delete action is replaced by the clicked
// link's URL, so the rule's id travels in that URL.
using (Html.BeginForm("Delete", "AutomaticTicketAssignment", FormMethod.Post, new { id = "deleteForm" }))
{
Write(Html.AntiForgeryToken());
}

WriteLiteral("\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The confirmation dialog stays closed until a delete link opens it. A switch change posts the
// row's Id and the new checked state. Its success and done callbacks are empty, and a failure
// alerts the server's response text.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({\r\n   " +
"         autoOpen: false,\r\n            modal: true,\r\n            resizable: fals" +
"e,\r\n            width: \'auto\',\r\n            height: \'auto\',\r\n        });\r\n\r\n        " +
"$(\"#tableBodyOfAutomationEvent input[type=\'checkbox\']\").bootstrapSwitch({size:" +
" \"mini\"});\r\n        $(\"#tableBodyOfAutomationEvent input[type=\'checkbox\']\").on(" +
"\'switchChange.bootstrapSwitch\', function (event, state) {\r\n            var id =" +
" $(this).closest(\"tr\").data(\"automationevent-id\");\r\n            $.post(\r\n       " +
"         RQ_URL + \"/AutomaticTicketAssignment/DisableOrEnable\",\r\n                 " +
"   {\r\n                        id: id,\r\n                        enable: $(this)." +
"is(\":checked\")\r\n                    },\r\n                 function (data) {\r\n  " +
"               },\r\n                 \"json\"\r\n                 )\r\n              " +
"   .fail(function (error) { alert(error.responseText); })\r\n                 .d" +
"one(function () { });\r\n        });\r\n\r\n        $(\".deleteLink\").click(function" +
" (e) {\r\n            e.preventDefault();\r\n            var targetUrl = $(this).att" +
"r(\"href\");\r\n\r\n            $(\"#dialog-confirm\").dialog({\r\n                butto" +
"ns: {\r\n                    \"");

            
            #line 75 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                       Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
// Yes posts the hidden form, with its token, to the link's Delete URL. The buttons are reassigned
// on every click, so each click deletes the link that was clicked.
WriteLiteral("\": function () {\r\n                        $(\"#deleteForm\").attr(\"action\", targetUrl).submit();\r\n" +
"                    },\r\n                    \"");

            
            #line 78 "..\..\Areas\Admin\Views\AutomaticTicketAssignment\_Table.cshtml"
                       // No closes the dialog without submitting, so nothing is posted.
                       Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// After the handlers are bound, tooltips and row sorting are initialised. Rows can be dragged only
// by their .handle cell. On drop, toArray returns the rows' data-automationevent-id values in
// their new order, and that array is posted as sortedIds; for example, moving the row for 7 above
// rows 3 and 5 posts ['7','3','5'].
WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n        " +
"            }\r\n                }\r\n            });\r\n\r\n            $(\"#dialog-co" +
"nfirm\").dialog(\"open\");\r\n        });\r\n\r\n        initBsTooltip();\r\n        InitSo" +
"rtableAutomationEventRows();\r\n    });\r\n\r\n    function InitSortableAutomationEv" +
"entRows() {\r\n        $(\"#tableBodyOfAutomationEvent\").sortable({\r\n            " +
"handle: \".handle\",\r\n            update: function (event, ui) {\r\n               " +
" var data = $(this).sortable(\'toArray\', { attribute: \'data-automationevent-id\' " +
"});\r\n\r\n                $.post(\r\n                    RQ_URL + \"/AutomaticTicketAs" +
"signment/SortAutomaticTicketAssignment\",\r\n                    { sortedIds: data" +
" },\r\n                    function (data) {\r\n                    },\r\n            " +
"        \"json\"\r\n                    )\r\n                    .fail(function (erro" +
"r) { alert(error.responseText); })\r\n                    .done(function () { })" +
";\r\n            }\r\n        });\r\n    }\r\n</script>");

        }
    }
}
#pragma warning restore 1591
