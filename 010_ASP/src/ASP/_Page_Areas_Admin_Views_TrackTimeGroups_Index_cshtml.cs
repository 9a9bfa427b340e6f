/*
 * Renders the admin list page for time-tracking groups. A server-side method writes the page
 * markup and an inline script, filling in localized labels and action URLs. In the browser, the
 * script builds a jqGrid that pages, sorts and filters rows fetched as JSON from the
 * TrackTimeGroupsData action. Each row gets links to its records, a summation dialog, edit and
 * delete. The delete link goes through a confirmation dialog, and the archived switch posts its
 * new state at once. The summation dialog is filled by a POST whose HTML reply replaces a loading
 * placeholder, and both dialogs are single page elements reused by every row.
 */
namespace ASP {
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;
    
    public class _Page_Areas_Admin_Views_TrackTimeGroups_Index_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        
        public _Page_Areas_Admin_Views_TrackTimeGroups_Index_cshtml() {
        }
        
        /// <summary>
        /// Casts the request's application object to the site's global_asax type; the cast throws
        /// InvalidCastException if the running application object is of another type.
        /// </summary>
        protected RequestorWebMVC.global_asax ApplicationInstance {
            get {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in one pass: literal markup and script text are interleaved with
        /// Write calls that insert server values, so the order of calls is the order of the output.
        /// </summary>
        public override void Execute() {
            WriteLiteral("\r\n");
            
            #line 2 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"

// The title and layout set here are read when the shared layout is rendered around this page's
// output.
ViewBag.Title = LocalResources.Administration.TrackTimeGroups.Index.Project;
Layout = "~/Views/Shared/_Layout.cshtml";

            
            #line default
            #line hidden
            
            #line 6 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
 // Builds the options for the archived column's search drop-down in jqGrid's
 // "value:label;value:label" form, with C# turning the booleans into "True" and "False". With
 // labels Yes and No it yields ";True:Yes;False:No". The script puts ":" plus the all-label in
 // front, giving for example ":All;True:Yes;False:No", where the empty value means no filter.
 string booleanYesNoSelectFilter = ";" + true + ":" + GlobalResources.Global.YesBig + ";" + false + ":" + GlobalResources.Global.NoBig;

            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 59 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
// Fills the layout's "head" section with just a line break, so the section exists but adds
// nothing.
DefineSection("head", () => {
WriteLiteral("\r\n");
});

            
            #line default
            #line hidden
// Button linking to the New action, whose URL is resolved on the server.
WriteLiteral(@"<p>
    <a class=""btn btn-default"" href=""");
            
            #line 14 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
            // Write HTML-encodes the URL before it goes into the href attribute.
            Write(Url.Action("New"));
            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fa fa-fw fa-plus\"></i> ");
            
            #line 14 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                                                  Write(LocalResources.Administration.TrackTimeGroups.Index.New);
            
            #line default
            #line hidden
// The empty table and pager div are placeholders that the script turns into the grid and its
// paging bar; the summation div stays hidden until showSummation opens it as a dialog.
WriteLiteral(" </a>\r\n</p>\r\n\r\n<table id=\"jqGridGroups\"></table>\r\n<div id=\"jqGridGroupsPager\"></div" +
">\r\n\r\n\r\n<div id=\"dialog-summation\" class=\"hidden\" title=\"");
            
            #line 18 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                                      Write(LocalResources.Administration.TrackTimeGroups.Index.Summation);
            
            #line default
            #line hidden
// Confirmation dialog reused for every row's delete link; its buttons are set again on each click.
WriteLiteral("\">\r\n</div>\r\n\r\n<div id=\"dialog-confirm\" class=\"hidden\" title=\"");
            
            #line 21 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                                 Write(LocalResources.Administration.TrackTimeGroups.Index.DeleteProject);
            
            #line default
            #line hidden
WriteLiteral("\">\r\n    <p><span class=\"ui-icon ui-icon-alert\" style=\"float:left; margin:0 7px 20px 0;\">" +
"</span>");
            
            #line 22 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                                                                                    Write(LocalResources.Administration.TrackTimeGroups.Index.DoYouReallyWantToDeleteTheProject);
            
            #line default
            #line hidden
// The empty-list message is built as a detached hidden element and only put into the page after
// the grid is created, so it sits right after the grid's wrapper.
WriteLiteral("</p>\r\n</div>\r\n<script>\r\n    var emptyMsgGroupsDiv = $(\"<div style=\'padding:5px;\' class=" +
"\'hidden\'><span>");
            
            #line 26 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                                // Html.Raw writes the resource text unencoded, so
                                                // markup in it renders; the text lands inside a
                                                // double-quoted script string.
                                                Write(Html.Raw(LocalResources.Administration.TrackTimeGroups.Index.ThereIsNoProject));
            
            #line default
            #line hidden
WriteLiteral(@"</span></div>"");

    $(document).ready(function () {
        $(""#jqGridGroups"").jqGrid({
            url: '");
            
            #line 30 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
             // Rows are fetched with GET from this action; jqGrid sends its paging, sort and
             // filter parameters with each request.
             Write(Url.Action("TrackTimeGroupsData"));
            
            #line default
            #line hidden
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { label: '");
            
            #line 34 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                      Write(LocalResources.Administration.TrackTimeGroups.Index.Name);
            
            #line default
            #line hidden
// Name column is sortable and filterable from the toolbar, and trackTimeGroupNameFormatter renders
// it as a colored icon plus an edit link.
WriteLiteral("\', name: \'Name\', formatter: trackTimeGroupNameFormatter, width: 170, index: \'N" +
"ame\' },\r\n                { label: \'");
            
            #line 35 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                      Write(LocalResources.Administration.TrackTimeGroups.Index.TimeRecords);
            
            #line default
            #line hidden
// Record count column links to the group's time records; search: false keeps it out of the filter
// toolbar.
WriteLiteral("\', name: \'NumberOfTrackTimes\', formatter: trackTimeGroupNumberOfTrackTimesFormat" +
"ter, width: 30, search: false },\r\n                { label: \'");
            
            #line 36 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                      Write(LocalResources.Administration.TrackTimeGroups.Index.Archived);
            
            #line default
            #line hidden
// Archived column filters by exact match only, through a drop-down whose options are the string
// built on the server.
WriteLiteral("\', name: \'IsArchived\', formatter: trackTimeGroupIsArchivedFormatter, width: 30, s" +
"type: \'select\', searchoptions: { sopt: [\'eq\'], value: \':\' + Localization_All_Short + \'" +
"");
            
            #line 36 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                                                                                                                                           // Inserted raw so the ';' and ':' separators reach
                                                                                                                                                           // the script unchanged.
                                                                                                                                                           Write(Html.Raw(booleanYesNoSelectFilter));
            
            #line default
            #line hidden
WriteLiteral("\' } },\r\n                {\r\n                    label: \"");
            
            #line 38 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                       Write(GlobalResources.Global.Actions);
            
            #line default
            #line hidden
// loadComplete runs after each data load. When the current page has no rows, the table is hidden
// and the empty message is shown instead. Tooltips and switches are set up again because the row
// markup was just replaced. Sorting starts on Name with 20 rows per page, and the fixed-width
// actions column is neither sortable nor searchable.
WriteLiteral(@""",
                    name: ""actions"",
                    sortable: false,
                    formatter: myActions,
                    search: false,
                    fixed: true,
                    title: false,
                    width: 110
                }
            ],
            shrinkToFit: true,
            sortname: 'Name',
            autowidth: true,
            viewrecords: true,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [20, 30, 50],
            loadComplete: function (data) {
                initBsTooltip();
                var ts = this;
                if (ts.p.reccount === 0) {
                    $(this).hide();
                    emptyMsgGroupsDiv.show();
                } else {
                    $(this).show();
                    emptyMsgGroupsDiv.hide();
                }
                initBootstrapMini();
            },
            pager: ""#jqGridGroupsPager""
        });

        emptyMsgGroupsDiv.insertAfter($(""#jqGridGroups"").parent());

        $('#jqGridGroups').jqGrid().setGridParam(
        {
            gridComplete: function () {
                $("".deleteLink"").click(function (e) {
                    e.preventDefault();
                    var targetUrl = $(this).attr(""href"");

                    $(""#dialog-confirm"").dialog({
                        buttons: {
                            """);
            
            #line default
            #line hidden
            
            #line 86 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                       // The confirm button label; choosing it navigates to the clicked row's
                       // delete URL, which each click captures in targetUrl.
                       Write(GlobalResources.Global.YesBig);
            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                                window.location.href = targetUrl;\r\n" +
"                            },\r\n                            \"");
            
            #line 89 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                       Write(GlobalResources.Global.NoBig);
            
            #line default
            #line hidden
// The filter toolbar uses each column's search settings above, and the pager shows only a refresh
// button. Both dialogs are created closed here, so they only appear when code opens them.
WriteLiteral("\": function () {\r\n                                $(this).dialog(\"close\");\r\n     " +
"                       }\r\n                        }\r\n                    });" +
"\r\n\r\n                    $(\"#dialog-confirm\").dialog(\"open\");\r\n               " +
" });\r\n            }\r\n        });\r\n\r\n        $(\'#jqGridGroups\').jqGrid(\'filterToolba" +
"r\');\r\n        $(\'#jqGridGroups\').jqGrid(\'navGrid\', \"#jqGridGroupsPager\", {\r\n        " +
"    search: false, // show search button on the toolbar\r\n            add: false,\r\n" +
"            edit: false,\r\n            del: false,\r\n            refresh: true\r\n  " +
"      });\r\n\r\n        $(\"#dialog-confirm\").dialog({\r\n            autoOpen: false,\r\n " +
"           modal: true,\r\n            resizable: false\r\n        });\r\n\r\n        $(" +
@"""#dialog-summation"").dialog({
            autoOpen: false,
            resizable: false,
            width: ""auto"",
            height: ""auto"",
            modal: true,
            buttons: [{
                text: """);
            
            #line 119 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                  // Label of the summation dialog's only button, which closes it.
                  Write(Html.Raw(GlobalResources.Global.Close));
            
            #line default
            #line hidden
// myActions builds the actions cell from the row's Id: links to time records, summation, edit and
// delete, all under the RQ_URL prefix. Only the delete link has the deleteLink class that the
// click handler in gridComplete intercepts.
WriteLiteral(@""",
                click: function () {
                    $(this).dialog(""close"");
                },
            }]
        });
    });

    function myActions(cellValue, options, rowObject) {
        var actionHtml = ""<a data-toggle='tooltip' title='");
            
            #line 128 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                                     Write(Html.Raw(LocalResources.Administration.TrackTimeGroups.Index.ShowTimeRecords));
            
            #line default
            #line hidden
// The summation link calls showSummation with the row Id instead of navigating.
WriteLiteral("\' href=\'\" + RQ_URL + \"/TrackTimeRecords/Index?idGroup=\" + rowObject.Id + \"\'  ><i " +
"class=\\\"fa fa fa-clock-o fa-lg\\\"></i></a>&nbsp;&nbsp;\" +\r\n            \"<a data-" +
"toggle=\'tooltip\' title=\'");
            
            #line 129 "..\..\Areas\Admin\Views\TrackTimeGroups\Index.cshtml"
                                    Write(Html.Raw(LocalResources.Administration.TrackTimeGroups.Index.Summation));
            
            #line default
            #line hidden
// The name, count and archived formatters return an empty cell when the value is null. The
// archived checkbox carries the row Id in data-id, and initBootstrapMini turns each such checkbox
// into a mini switch. On change, it posts that Id and the checked state to the Archived action,
// alerting the response text on failure. showSummation shows a loading placeholder, opens the
// dialog and POSTs the group Id with myTrackTimeRecords false. On success it inserts the returned
// HTML and closes and reopens the dialog, so it is placed again around the new content.
WriteLiteral("\' href=\'javascript:showSummation(\" + rowObject.Id + \")\'  ><i class=\\\"fa fa-calcula" +
"tor fa-lg\\\"></i></a>&nbsp;&nbsp;\" +\r\n            \"<a data-toggle=\'tooltip\' title=\'\"" +
" + Localization_Edit + \"\' href=\'\" + RQ_URL + \"/Admin/TrackTimeGroups/Edit/\" + rowObjec" +
"t.Id + \"\' class=\'jqgrid-bootstrap-table-edit\' ><i class=\\\"fa fa-pencil-square-o fa-" +
"lg\\\"></i></a>&nbsp;&nbsp;\" +\r\n            \"<a class=\'deleteLink jqgrid-bootstrap-ta" +
"ble-delete\' data-toggle=\'tooltip\' title=\'\" + Localization_Delete + \"\' href=\'\" + RQ" +
"_URL + \"/Admin/TrackTimeGroups/Delete/\" + rowObject.Id + \"\' ><i class=\\\"fa fa-trash-" +
"o fa-lg\\\"></i></a>\";\r\n        return actionHtml;\r\n    }\r\n\r\n    function trackTimeG" +
"roupNameFormatter(cellValue, options, rowObject) {\r\n        var companyHtml = cell" +
"Value != null ? \'<i class=\"fas fa-project-diagram\" aria-hidden=\"true\" style=\"color" +
":\' + $.jgrid.htmlEncode(rowObject.Color) + \'\"></i> \' + \"<a href=\'\" + RQ_URL + \"/Admin/TrackTimeGroups/E" +
"dit/\" + rowObject.Id + \"\'>\" + $.jgrid.htmlEncode(cellValue) + \"</a>\" : \"\";\r\n        return companyH" +
"tml;\r\n    }\r\n\r\n    function trackTimeGroupNumberOfTrackTimesFormatter(cellValue, opt" +
"ions, rowObject) {\r\n        var companyHtml = cellValue != null ? \"<a href=\'\" + RQ_" +
"URL + \"/TrackTimeRecords/Index?idGroup=\" + rowObject.Id + \"\'>\" + cellValue + \"</a>\"" +
" : \"\";\r\n        return companyHtml;\r\n    }\r\n\r\n    function trackTimeGroupIsArchived" +
"Formatter(cellValue, options, rowObject) {\r\n        var companyHtml = cellValue !" +
"= null ? \"<input data-id=\'\" + rowObject.Id + \"\' class=\'bootstrap-switch-mini js-is-arc" +
"hived\' type=\'checkbox\' \" + (cellValue ? \"checked=\'checked\'\": \"\") + \">\" : \"\";\r\n  " +
"      return companyHtml;\r\n    }\r\n\r\n    function initBootstrapMini() {\r\n        $" +
"(\".bootstrap-switch-mini\").bootstrapSwitch({ size: \"mini\" });\r\n        $(\".bootstr" +
"ap-switch-mini\").on(\'switchChange.bootstrapSwitch\', function (event, state) {\r\n    " +
"        var id = $(this).closest(\"td\").find(\".js-is-archived\").data(\"id\");\r\n         " +
"   $.post(\r\n                RQ_URL + \"/Admin/TrackTimeGroups/Archived\",\r\n            " +
"    {\r\n                    id: id,\r\n                    archived: $(this).closest" +
"(\"td\").find(\".js-is-archived\").is(\":checked\"),\r\n                },\r\n            " +
"    function (data) {\r\n                },\r\n                \"json\"\r\n            " +
")\r\n            .fail(function (error) { alert(error.responseText); })\r\n         " +
"   .done(function () { });\r\n        });\r\n    }\r\n\r\n    function showSummation(grou" +
"pId) {\r\n        $(\"#dialog-summation\").html(\"<div class=\'loading-32\'></div>\");\r\n   " +
"     $(\"#dialog-summation\").dialog(\"open\");\r\n        $.ajax({\r\n            url: RQ" +
"_URL + \'/TrackTimeRecords/Summation\',\r\n            data: {\r\n                group" +
"Id: groupId,\r\n                myTrackTimeRecords: false,\r\n            },\r\n        " +
"    type: \"POST\",\r\n            error: function (error) { alert(error.responseText);" +
" },\r\n            success: function (data) {\r\n                $(\"#dialog-summation" +
"\").html(data);\r\n                $(\"#dialog-summation\").dialog(\"close\");\r\n            " +
"    $(\"#dialog-summation\").dialog(\"open\");\r\n            }\r\n        });\r\n    }\r\n</" +
"script>");
        }
    }
}
#pragma warning restore 1591
