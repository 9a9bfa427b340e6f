/*
 * Renders the priority list page: a create button, then a table with one row per priority (name,
 * description, type, value count, readable conditions, disabled flag, edit and delete links), or a
 * single placeholder row when the list is empty. A hidden confirmation dialog and a script follow.
 * The script turns delete-link clicks into a confirmed POST to the link's URL. It also makes rows
 * drag-sortable and posts their new id order to SortPriorities. The data-priority-id attribute,
 * the handle class and the deleteLink class are what tie the markup to that script.
 */
namespace ASP
{
    using RequestorWebMVC;
    using Microsoft.CSharp.RuntimeBinder;
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Security;
    using Requestor.Domain.Model;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Repository;
    using Requestor.IoC;
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.WebPages;
    using Trirand.Web.Mvc;
    
    /// <summary>
    /// Typed view over PriorityListModel; each entry in Model.Priorities carries a Priority and its
    /// PriorityConditions.
    /// </summary>
    public class _Page_Views_Priority_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.PriorityListModel>
    {
        public _Page_Views_Priority_Index_cshtml()
        {
        }
        /// <summary>
        /// Casts the running application object to global_asax; the cast throws
        /// InvalidCastException if it is any other type, and Execute never reads it.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page strictly top to bottom, so the order of Write calls is the order of the
        /// markup; ViewBag.Title is set before any output.
        /// </summary>
        public override void Execute()
        {
            ViewBag.Title = LocalResources.Priority.Index.PriorityTitle;
            WriteLiteral("\r\n\r\n<p>\r\n");
            WriteLiteral("    ");
            // Null route values give a plain link to the New action of the current controller.
            Write(Html.ActionLink(LocalResources.Priority.Index.CreateNew, "New", null, new { @class = "button-orange" }));
            WriteLiteral("\r\n</p>\r\n\r\n<table");
            WriteLiteral(" id=\"tableOfPriorities\"");
            WriteLiteral(" class=\"table-generic\"");
            WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th></th>\r\n            <th>");
            Write(LocalResources.Priority.Index.Name);
            WriteLiteral("</th>\r\n            <th>");
            Write(LocalResources.Priority.Index.Description);
            WriteLiteral("</th>\r\n            <th>");
            Write(LocalResources.Priority.Index.Type);
            WriteLiteral("</th>\r\n            <th>");
            Write(LocalResources.Priority.Index.Values);
            WriteLiteral("</th>\r\n            <th>");
            Write(LocalResources.Priority.Index.Conditions);
            WriteLiteral("</th>\r\n            <th");
            WriteLiteral(" class=\"center\"");
            WriteLiteral(">");
            Write(LocalResources.Priority.Index.Prohibited);
            WriteLiteral("</th>\r\n            <th");
            WriteLiteral(" class=\"center\"");
            WriteLiteral(">");
            Write(GlobalResources.Global.Actions);
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody");
            WriteLiteral(" id=\"tableBodyOfPriorities\"");
            WriteLiteral(">\r\n");
            // Model and Model.Priorities must be non-null here, or this line throws
            // NullReferenceException.
            if (Model.Priorities.Count > 0)
            {
                foreach (var priority in Model.Priorities)
                {
                    WriteLiteral("                <tr");
                    // The script's sortable toArray call reads this attribute from each row, so
                    // every row needs it for the posted order to be complete.
                    WriteLiteral(" data-priority-id=\"");
                    Write(priority.Priority.Id);
                    WriteLiteral("\"");
                    WriteLiteral(">\r\n                    <td><div");
                    // Dragging starts only from this cell, because the sortable is configured with
                    // handle ".handle".
                    WriteLiteral(" class=\"handle\"");
                    WriteLiteral("></div></td>\r\n                    <td>");
                    // Write HTML-encodes the name and description, so markup in them shows as
                    // text.
                    Write(priority.Priority.Name);
                    WriteLiteral("</td>\r\n                    <td>");
                    Write(priority.Priority.Description);
                    WriteLiteral("</td>\r\n                    <td>");
                    Write(Languages.GetText(priority.Priority.PriorityType));
                    WriteLiteral(" ");
                    // Only matrix priorities get a size suffix: 3 urgencies and 4 impacts give
                    // "3&times;4", shown as 3×4. Html.Raw keeps the entity from being encoded;
                    // other types get an empty string.
                    Write(Html.Raw((priority.Priority.PriorityType == PriorityTypeEnum.PriorityMatrix) ? String.Format("{0}&times;{1}", priority.Priority.PriorityUrgencies.Count, priority.Priority.PriorityImpacts.Count) : ""));
                    WriteLiteral("</td>\r\n                    <td");
                    WriteLiteral(" class=\"right\"");
                    WriteLiteral(">");
                    Write(priority.Priority.PriorityValues.Count);
                    WriteLiteral("</td>\r\n                    <td><div");
                    WriteLiteral(" class=\"colorable\"");
                    WriteLiteral(">");
                    // The conditions text goes out unencoded, so ConditionsReadableHtml must
                    // already be markup.
                    Write(Html.Raw(priority.PriorityConditions.ConditionsReadableHtml));
                    WriteLiteral("</div></td>\r\n                    <td");
                    WriteLiteral(" class=\"center\"");
                    WriteLiteral(">");
                    // A disabled priority shows the Yes text in red; an enabled one shows the No
                    // text. HtmlString stops the span from being encoded.
                    Write(new HtmlString(priority.Priority.Disabled ? "<span style=\"color: red;\">" + GlobalResources.Global.YesBig + "</span>" : GlobalResources.Global.NoBig));
                    WriteLiteral("</td>\r\n                    <td");
                    WriteLiteral(" class=\"actions\"");
                    WriteLiteral(">\r\n");
                    WriteLiteral("                        ");
                    Write(Html.ActionLink(GlobalResources.Global.Edit, "Edit", new { id=priority.Priority.Id }));
                    WriteLiteral("\r\n");
                    WriteLiteral("                        ");
                    // The deleteLink class connects this link to the confirmation script, which
                    // posts to Delete; without it, a click would only GET Delete and be refused.
                    Write(Html.ActionLink(GlobalResources.Global.Delete, "Delete", new { id=priority.Priority.Id }, new { @class = "deleteLink" }));
                    WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
                }
            }
            else
            {
                WriteLiteral("            <tr>\r\n                <td");
                // Spans all eight header columns: handle, name, description, type, values,
                // conditions, prohibited and actions.
                WriteLiteral(" colspan=\"8\"");
                WriteLiteral(">");
                Write(LocalResources.Priority.Index.NoPrioritiesHaveBeenCreated);
                WriteLiteral("</td>\r\n            </tr>\r\n");
            }
            WriteLiteral("    </tbody>\r\n</table>\r\n\r\n\r\n<div");
            WriteLiteral(" id=\"dialog-confirm\"");
            WriteLiteral(" class=\"hidden\"");
            // Emits the dialog's title attribute with the localized DeletePriority text as its
            // value.
            WriteAttribute("title", Tuple.Create(" title=\"", 2572), Tuple.Create("\"", 2625)
            , Tuple.Create(Tuple.Create("", 2580), Tuple.Create<System.Object, System.Int32>(LocalResources.Priority.Index.DeletePriority, 2580), false)
            );
            WriteLiteral(" > \r\n    <div>\r\n        <span");
            WriteLiteral(" class=\"ui-icon ui-icon-alert\"");
            WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");
            WriteLiteral("></span>\r\n        <p");
            WriteLiteral(" style=\"margin-left: 25px;\"");
            WriteLiteral(">\r\n");
            WriteLiteral("          ");
            Write(LocalResources.Priority.Index.PriorityWillBeDeleted);
            WriteLiteral("\r\n        </p>\r\n    </div> \r\n</div> \r\n\r\n<script");
            WriteLiteral(" type=\"text/javascript\"");
            // The dialog is created closed. Each delete click cancels navigation and rebuilds the
            // buttons so that Yes captures that link's href. Yes then builds a POST form for that
            // URL, appends it to the body and submits it.
            WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n            width: \'auto\',\r\n            height: \'auto\',\r\n        });\r\n\r\n        $(\".deleteLink\").click(function (e) {\r\n            e.preventDefault();\r\n            var targetUrl = $(this).attr(\"href\");\r\n\r\n            $(\"#dialog-confirm\").dialog({\r\n                buttons: {\r\n                    \"");
            // These localized Yes and No strings become dialog button labels inside a JavaScript
            // string literal.
            Write(GlobalResources.Global.YesBig);
            WriteLiteral("\": function () {\r\n                        $('<form method=\"post\"></form>').attr('action', targetUrl).appendTo('body').submit();\r\n                    },\r\n                    \"");
            Write(GlobalResources.Global.NoBig);
            // After each drop, toArray lists the data-priority-id values in their new order, e.g.
            // dragging row 7 above row 3 gives ["7","3",…]. They are posted as sortedIds to
            // SortPriorities under the RQ_URL prefix. A failure alerts the response text; success
            // does nothing, so the page is not reloaded.
            WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            });\r\n\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        InitSortablePriorityRows();\r\n    });\r\n\r\n\r\n    function InitSortablePriorityRows() {\r\n        $(\"#tableBodyOfPriorities\").sortable({\r\n            handle: \".handle\",\r\n            update: function (event, ui) {\r\n                var data = $(this).sortable(\'toArray\', { attribute: \'data-priority-id\' });\r\n\r\n                $.post(\r\n                    RQ_URL + \"/Priority/SortPriorities\",\r\n                    { sortedIds: data },\r\n                    function (data) {\r\n                    },\r\n                    \"json\"\r\n                    )\r\n                    .fail(function (error) { alert(error.responseText); })\r\n                    .done(function () { });\r\n            }\r\n        });\r\n    }\r\n\r\n</script>");
        }
    }
}
