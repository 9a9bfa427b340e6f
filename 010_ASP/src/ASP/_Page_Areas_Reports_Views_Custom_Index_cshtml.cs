/*
 * Renders the custom reports index page from a ReportListModel. It adds chart scripts and a
 * stylesheet to the layout's "head" section, draws the report group list through the
 * "_ReportGroups" partial, and shows management buttons only to operators and administrators. It
 * then writes ticket, user and report counts, two jQuery UI dialogs (delete confirmation and group
 * naming) and an inline script. That script turns clicks in the group list into AJAX calls that
 * load a report's HTML into the "report" div, and reloads the list after group changes. When the
 * model names a selected report, the script loads it once the page is ready.
 */
using System;
using System.Web.Mvc.Html;

namespace ASP
{
    using RequestorWebMVC;
    
    /// <summary>
    /// The generic argument makes Model a ReportListModel; Execute reads its User, ReportsCount,
    /// TicketsCount, UsersCount and SelectedReport members.
    /// </summary>
    public class _Page_Areas_Reports_Views_Custom_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ReportListModel>
    {
        public _Page_Areas_Reports_Views_Custom_Index_cshtml()
        {
        }
        /// <summary>
        /// Casts the request's application object to global_asax; the cast throws
        /// InvalidCastException if the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page top to bottom. The closing script looks up elements by the ids written
        /// here (ReportGroups, report, dialog-confirm, dialog-new-group, DialogGroupId,
        /// DialogGroupName, DialogGroupNameError), so renaming an id means changing both the markup
        /// and the script.
        /// </summary>
        public override void Execute()
        {
#line 1 "/Areas/Reports/Views/Custom/Index.cshtml"
    ViewBag.Title = LocalResources.Reports.Index.Title;
    // Setting Layout makes the page body render inside the shared layout, which also decides where
    // the "head" section below appears.
    Layout = "~/Views/Shared/_Layout.cshtml";

#line default
#line hidden
            WriteLiteral("\r\n");
            
            #line 4 "/Areas/Reports/Views/Custom/Index.cshtml"
// The lambda only registers the section's content; it is written out where the layout renders the
// "head" section, not at this point in the body.
DefineSection("head", () => {

#line default
#line hidden
            WriteLiteral("\r\n    <script");

// Each asset URL ends with the current version query string as a ver parameter, so a new version
// value changes the URL and makes browsers fetch the file again instead of reusing a cached copy;
// Url.Content resolves the leading ~ against the application root.
WriteAttribute("src", Tuple.Create(" src=\"", 189), Tuple.Create("\"", 314)
            
            #line 6 "/Areas/Reports/Views/Custom/Index.cshtml"
            , Tuple.Create(Tuple.Create("", 195), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/highcharts.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 195), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 361), Tuple.Create("\"", 489)
            
            #line 7 "/Areas/Reports/Views/Custom/Index.cshtml"
            , Tuple.Create(Tuple.Create("", 367), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/highcharts-3d.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 367), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 536), Tuple.Create("\"", 660)
            
            #line 8 "/Areas/Reports/Views/Custom/Index.cshtml"
            , Tuple.Create(Tuple.Create("", 542), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/exporting.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 542), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 705), Tuple.Create("\"", 836)
            
            #line 9 "/Areas/Reports/Views/Custom/Index.cshtml"
            , Tuple.Create(Tuple.Create("", 712), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/bootstrap-panel-extension.css?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString)
            
            #line default
            #line hidden
, 712), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n");

});

#line default
#line hidden
            // The ReportGroups div is the container that reloadReportGroup later empties and
            // refills from the server, so its initial content comes only from this first render.
            WriteLiteral("\r\n<div");

WriteLiteral(" id=\"ReportGroups\"");

WriteLiteral(">\r\n");

            
            #line 12 "/Areas/Reports/Views/Custom/Index.cshtml"
// RenderPartial writes the partial straight into the response inside the div and hands it the same
// model.
Html.RenderPartial("_ReportGroups", Model);

#line default
#line hidden
            WriteLiteral("\r\n</div>\r\n\r\n\r\n");

            
            #line 16 "/Areas/Reports/Views/Custom/Index.cshtml"
 // Operators and administrators get the create buttons; the Settings link inside is limited
 // further to administrators. Every other user sees only the group list and the counts.
 if (Model.User.IsOperator || Model.User.IsAdministrator)
{

#line default
#line hidden
            WriteLiteral("    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(" style=\"margin-left: 5px;\"");

WriteLiteral(">\r\n        <a");

// newGroup, defined in the script below, clears the hidden id and the name before opening the
// dialog, so the save posts an empty id with the typed name.
WriteLiteral(" href=\"javascript:newGroup()\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">");

            
            #line 18 "/Areas/Reports/Views/Custom/Index.cshtml"
                                                                  Write(LocalResources.Reports.Index.NewGroup);

#line default
#line hidden
            WriteLiteral("</a>\r\n");

WriteLiteral("        ");

            
            #line 19 "/Areas/Reports/Views/Custom/Index.cshtml"
   // A null route-values argument makes the link target the "New" action of the current
   // controller.
   Write(Html.ActionLink(LocalResources.Reports.Index.CreateNewReport, "New", null, new { @class = "btn btn-default" }));

#line default
#line hidden
WriteLiteral("\r\n\r\n");

            
            #line 21 "/Areas/Reports/Views/Custom/Index.cshtml"
         if (Model.User.IsAdministrator)
        {

#line default
#line hidden
            
            #line 22 "/Areas/Reports/Views/Custom/Index.cshtml"
       // The empty area route value sends the link out of the Reports area to the RequestorModule
       // controller's "Reports" action at the application root.
       Write(Html.ActionLink(GlobalResources.Global.Settings, "Reports", "RequestorModule", new { area = "" }, new { @class = "btn btn-default" }));

#line default
#line hidden
            
            #line 22 "/Areas/Reports/Views/Custom/Index.cshtml"
                                                                                                                      
        }

#line default
#line hidden
            WriteLiteral("    </div>\r\n");

            
            #line 25 "/Areas/Reports/Views/Custom/Index.cshtml"
}

#line default
#line hidden
            // The "report" div starts with the hint and counts; showReport and showReportAll
            // replace its entire content with the HTML of the loaded report.
            WriteLiteral("\r\n<div");

WriteLiteral(" id=\"report\"");

WriteLiteral(">\r\n");

            
            #line 27 "/Areas/Reports/Views/Custom/Index.cshtml"
     // The hint to pick a report on the left is shown only when at least one report exists; with
     // zero reports it is omitted, but the counts table below is still written.
     if (Model.ReportsCount > 0)
    {

#line default
#line hidden
            WriteLiteral("        <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 28 "/Areas/Reports/Views/Custom/Index.cshtml"
                                 Write(LocalResources.Reports.Index.SelectInLeftSide);

#line default
#line hidden
            WriteLiteral("</div>\r\n");

WriteLiteral("        <br />\r\n");

            
            #line 30 "/Areas/Reports/Views/Custom/Index.cshtml"
    }

#line default
#line hidden
            // The counts table is written for every user regardless of role; Write HTML-encodes
            // each label and number.
            WriteLiteral("    <div>\r\n        <table>\r\n            <tr>\r\n                <td>");

            
            #line 33 "/Areas/Reports/Views/Custom/Index.cshtml"
               Write(LocalResources.Reports.Index.TicketsCount);

#line default
#line hidden
            WriteLiteral(":</td>\r\n                <td>");

            
            #line 34 "/Areas/Reports/Views/Custom/Index.cshtml"
               Write(Model.TicketsCount);

#line default
#line hidden
            WriteLiteral("</td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 37 "/Areas/Reports/Views/Custom/Index.cshtml"
               Write(LocalResources.Reports.Index.UsersCount);

#line default
#line hidden
            WriteLiteral(":</td>\r\n                <td>");

            
            #line 38 "/Areas/Reports/Views/Custom/Index.cshtml"
               Write(Model.UsersCount);

#line default
#line hidden
            WriteLiteral("</td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 41 "/Areas/Reports/Views/Custom/Index.cshtml"
               Write(LocalResources.Reports.Index.ReportsCount);

#line default
#line hidden
            WriteLiteral(":</td>\r\n                <td>");

            
            #line 42 "/Areas/Reports/Views/Custom/Index.cshtml"
               Write(Model.ReportsCount);

#line default
#line hidden
            WriteLiteral("</td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n</div>\r\n\r\n<div");

// The empty "clear" div closes the floated layout above, so the dialogs that follow start below
// it.
WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm\"");

// The localized title goes through WriteAttribute, which encodes it into the dialog's title
// attribute.
WriteAttribute("title", Tuple.Create(" title=\"", 2297), Tuple.Create("\"", 2347)
            
            #line 47 "/Areas/Reports/Views/Custom/Index.cshtml"
           , Tuple.Create(Tuple.Create("", 2305), Tuple.Create<System.Object, System.Int32>(LocalResources.Reports.Index.DeleteReport
            
            #line default
            #line hidden
, 2305), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 48 "/Areas/Reports/Views/Custom/Index.cshtml"
                                                                                                                                     Write(LocalResources.Reports.Index.ThisReportWillBeDeleted);

#line default
#line hidden
            WriteLiteral("</p>\r\n</div>\r\n\r\n<div");

// One dialog serves both creating and renaming a group; newGroup and renameGroup differ only in
// the hidden id, the prefilled name and the title they set before opening it.
WriteLiteral(" id=\"dialog-new-group\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2537), Tuple.Create("\"", 2583)
            
            #line 51 "/Areas/Reports/Views/Custom/Index.cshtml"
             , Tuple.Create(Tuple.Create("", 2545), Tuple.Create<System.Object, System.Int32>(LocalResources.Reports.Index.NewGroup
            
            #line default
            #line hidden
, 2545), false)
);

WriteLiteral(">\r\n    <input");

WriteLiteral(" type=\"hidden\"");

// The hidden DialogGroupId holds the id of the group being renamed, or an empty value for a new
// group, and is posted as id to UpdateOrNewGroup.
WriteLiteral(" id=\"DialogGroupId\"");

WriteLiteral(" />\r\n    <table>\r\n        <tr>\r\n            <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">");

            
            #line 55 "/Areas/Reports/Views/Custom/Index.cshtml"
                                 Write(LocalResources.Reports.Index.Name);

#line default
#line hidden
            WriteLiteral("</th>\r\n            <td>\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"DialogGroupName\"");

WriteLiteral(" />\r\n                <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(" id=\"DialogGroupNameError\"");

WriteLiteral(">\r\n\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The error box starts hidden and appears once the name field changes. Delete links navigate to
// their own href only after the Yes button is pressed. The localized Yes/No captions are written
// in as keys of the dialog's buttons object, so each caption is both the button label and its key.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#DialogGroupNameError\").hide();\r\n\r\n        $(\"#DialogGroupName\").change(function () {\r\n            $(\"#DialogGroupNameError\").show();\r\n        });\r\n\r\n        $(\"body\").on('click', '.deleteLink', function (e) {\r\n            e.preventDefault();\r\n            var targetUrl = $(this).attr(\"href\");\r\n\r\n            $(\"#dialog-confirm\").dialog({\r\n                buttons: {\r\n                    \"");

            
            #line 99 "/Areas/Reports/Views/Custom/Index.cshtml"
                      Write(GlobalResources.Global.YesBig);

#line default
#line hidden
            WriteLiteral("\": function () {\r\n                        window.location.href = targetUrl;\r\n                    },\r\n                    \"");

            
            #line 102 "/Areas/Reports/Views/Custom/Index.cshtml"
              Write(GlobalResources.Global.NoBig);

#line default
#line hidden
            // The Create button rejects an empty name on the client. Otherwise it posts id and
            // name as JSON; on a reply with Success it closes the dialog and reloads the group
            // list, and on any other reply it shows the reply's Message in the error box.
            // Transport errors are shown with alert. The confirmation dialog is set to start
            // closed, and each delete click sets its buttons before opening it.
            WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            });\r\n\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#dialog-new-group\").dialog({\r\n            autoOpen: false,\r\n            resizable: true,\r\n            width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n                    text: Localization_Reports_Create,\r\n                    click: function () {\r\n                        if ($(\"#DialogGroupName\").val() == \"\") {\r\n                            $(\"#DialogGroupNameError\").html(Localization_Reports_NameIsRequired);\r\n                            $(\"#DialogGroupNameError\").show();\r\n                        }\r\n                        else {\r\n                            $.ajax({\r\n                                url: RQ_URL + \"/Reports/Custom/UpdateOrNewGroup\",\r\n                                type: \"POST\",\r\n                                data: JSON.stringify({\r\n                                    id: $(\"#DialogGroupId\").val(),\r\n                                    name: $(\"#DialogGroupName\").val()\r\n                                }),\r\n                                dataType: \"json\",\r\n                                contentType: \"application/json; charset=utf-8\",\r\n                                success: function (g) {\r\n                                    if (g.Success) {\r\n                                        $(\"#dialog-new-group\").dialog(\"close\");\r\n                                        reloadReportGroup();\r\n                                    }\r\n                                    else {\r\n                                        $(\"#DialogGroupNameError\").html(g.Message);\r\n                                    }\r\n                                },\r\n                                error: function (error) { alert(error.responseText); },\r\n                            });\r\n                        }\r\n                    }\r\n                },\r\n                {\r\n                    text: Localization_Cancel,\r\n                    click: function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            ]\r\n        });\r\n        $(\"#dialog-confirm\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false\r\n        });\r\n\r\n        $(\".deleteLink\").click(function (e) {\r\n            e.preventDefault();\r\n            var targetUrl = $(this).attr(\"href\");\r\n\r\n            $(\"#dialog-confirm\").dialog({\r\n                buttons: {\r\n                    \"");

            
            #line 196 "/Areas/Reports/Views/Custom/Index.cshtml"
                      Write(GlobalResources.Global.YesBig);

#line default
#line hidden
            WriteLiteral("\": function () {\r\n                        window.location.href = targetUrl;\r\n                    },\r\n                    \"");

            
            #line 199 "/Areas/Reports/Views/Custom/Index.cshtml"
              Write(GlobalResources.Global.NoBig);

#line default
#line hidden
            // The report-item and show-report handlers are bound on ReportGroups rather than on
            // the items, so they keep working after reloadReportGroup replaces the items. The this
            // === e.target check ignores clicks that bubble up from child elements. For
            // show-report, the id is read from the enclosing report-item's data-id.
            WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            });\r\n\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#ReportGroups\").on('click', '.report-item', function (e) {\r\n            e = window.event || e;\r\n            if (this === e.target) {\r\n                showReport($(this).data('id'));\r\n            }\r\n        });\r\n\r\n        $(\"#ReportGroups\").on('click', '.show-report', function (e) {\r\n            e = window.event || e;\r\n            if (this === e.target) {\r\n                showReport($(this).closest('.report-item').data('id'));\r\n            }\r\n        });\r\n\r\n");

            
            #line 252 "/Areas/Reports/Views/Custom/Index.cshtml"
         // When the model carries a selected report, a showReport call is emitted inside the ready
         // handler; for example, a value of 42 writes "showReport(42);" and that report loads
         // right after the page is ready.
         if (Model.SelectedReport.HasValue)
        {

#line default
#line hidden
            
            #line 253 "/Areas/Reports/Views/Custom/Index.cshtml"
       // Html.Raw keeps the call unencoded so the browser runs it as script.
       Write(Html.Raw("showReport(" + Model.SelectedReport.Value + ");"));

#line default
#line hidden
            
            #line 253 "/Areas/Reports/Views/Custom/Index.cshtml"
                                                                    
        }

#line default
#line hidden
            // lastSelectedReport starts at -1, so before any report is shown the selector
            // "#reportTr-1" matches nothing and no row is highlighted. showReport records the id,
            // expands the collapsed panel holding row "#reportTr"+id, moves the selected-report
            // class to that row, and posts the id to Show, putting the returned HTML into the
            // report div. showReportAll does the same with allTickets set to true. After a reload,
            // the remembered id is highlighted again. removeReportGroup alerts when the reply
            // lacks Success and reloads the list when it has it.
            WriteLiteral("    });\r\n\r\n    function reloadReportGroup() {\r\n        $(\"#ReportGroups\").empty();\r\n        $(\"#ReportGroups\").load(RQ_URL + \"/Reports/Custom/ReloadReportGroup\", function () {\r\n            selectLastVisibleReport(lastSelectedReport);\r\n        });\r\n    }\r\n\r\n    function newGroup() {\r\n        $(\"#DialogGroupId\").val(\"\");\r\n        $(\"#DialogGroupNameError\").hide();\r\n        $(\"#DialogGroupName\").val(\"\");\r\n        $(\"#dialog-new-group\").dialog('option', 'title', Localization_Reports_NewGroup);\r\n        $(\"#dialog-new-group\").dialog(\"open\");\r\n    }\r\n\r\n    function removeReportGroup(id) {\r\n        $.ajax({\r\n            url: RQ_URL + \"/Reports/Custom/DeleteGroup\",\r\n            type: \"POST\",\r\n            data: JSON.stringify({\r\n                id: id,\r\n            }),\r\n            dataType: \"json\",\r\n            contentType: \"application/json; charset=utf-8\",\r\n            success: function (g) {\r\n                if (!g.Success) {\r\n                    alert(Localization_Reports_ErrorGroup);\r\n                }\r\n                else {\r\n                    reloadReportGroup();\r\n                }\r\n            },\r\n            error: function (error) { alert(error.responseText); },\r\n        });\r\n    }\r\n\r\n    function renameGroup(name, id) {\r\n        $(\"#DialogGroupId\").val(id);\r\n        $(\"#DialogGroupNameError\").hide();\r\n        $(\"#DialogGroupName\").val(name);\r\n        $(\"#dialog-new-group\").dialog('option', 'title', Localization_Reports_ChangeName);\r\n        $(\"#dialog-new-group\").dialog(\"open\");\r\n    }\r\n\r\n    var lastSelectedReport = -1;\r\n\r\n    function selectLastVisibleReport(reportId) {\r\n        $(\"#reportTr\" + reportId).closest(\".panel-collapse\").collapse(\"show\");\r\n        $(\".selected-report\").removeClass(\"selected-report\");\r\n\r\n        $(\"#reportTr\" + reportId).addClass(\"selected-report\");\r\n    }\r\n\r\n    function showReport(reportId) {\r\n        lastSelectedReport = reportId;\r\n        selectLastVisibleReport(reportId);\r\n        OnAjaxBegin(Localization_Reports_LoadingReport);\r\n        $.post(\r\n        RQ_URL + \'/Reports/Custom/Show\',\r\n        {\r\n            id: reportId,\r\n        },\r\n        function (data) {\r\n            $(\"#report\").html(data);\r\n            OnAjaxComplete();\r\n        },\r\n        \"html\"\r\n        )\r\n        .fail(function (error) { alert(error.responseText); })\r\n        .always(function () { OnAjaxComplete(); });\r\n    }\r\n\r\n    function showReportAll(reportId) {\r\n        lastSelectedReport = reportId;\r\n        selectLastVisibleReport(reportId);\r\n        OnAjaxBegin(Localization_Reports_LoadingReports);\r\n        $.post(\r\n        RQ_URL + \'/Reports/Custom/Show\',\r\n        {\r\n            id: reportId,\r\n            allTickets: true,\r\n        },\r\n        function (data) {\r\n            $(\"#report\").html(data);\r\n            OnAjaxComplete();\r\n        },\r\n        \"html\"\r\n        )\r\n        .fail(function (error) { alert(error.responseText); })\r\n        .always(function () { OnAjaxComplete(); });\r\n    }\r\n</script>");

        }
    }
}
#pragma warning restore 1591
