/*
 * Renders a report fragment that compares escalated incidents with all incidents. Execute writes a
 * heading, a summary table with empty spans, a chart container and a script that defines
 * LoadCharts. LoadCharts posts the selected date filter to the IncidentsEscalationsData action of
 * Reports, fills the spans from the JSON reply and draws a two-slice 3D AmCharts pie of escalated
 * against not escalated incidents. Rendering only defines LoadCharts, so no data is fetched until
 * it is called. The #ddlDateFilter dropdown it reads must already be on the page.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    #line 2 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
    
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
    
    #line default
    #line hidden
    using global::System.Web.WebPages;
    using global::Trirand.Web.Mvc;
    using global::RequestorLicense;
    using global::Requestor.Domain.Repository;
    
    
    public partial class _Page_Areas_Reports_Views_Custom__IncidentsEscalations_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Reports_Views_Custom__IncidentsEscalations_cshtml()
        {
        }
        /// <summary>
        /// Gives the running application as global_asax. The explicit cast throws
        /// InvalidCastException if Context.ApplicationInstance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Output is written as one stream in call order, so the WriteLiteral and Write calls must
        /// stay in sequence. Write HTML-encodes its resource text, while WriteLiteral emits markup
        /// unchanged.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<h2>");

            
            #line 19 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
Write(LocalResources.Reports._IncidentsEscalations.IncidentsAndEscalations);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n<div" +
" class=\"report-box\"" +
">\r\n    <div" +
" class=\"report-box-content\"" +
">\r\n        <table>\r\n            <tr" +
" class=\"underline\"" +
">\r\n                <td><strong>");

            
            #line 24 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
                       Write(LocalResources.Reports._IncidentsEscalations.TotalNumberOfIncidents);

            
            #line default
            #line hidden
// The lbTotalIncidents span starts empty. The script below finds it by this id and fills it, so an
// id renamed here must also be renamed there.
WriteLiteral("</strong>:</td>\r\n                <td" +
" class=\"right\"" +
"><strong><span" +
" id=\"lbTotalIncidents\"" +
"></span></strong></td>\r\n                <td" +
" class=\"right\"" +
"></td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 29 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
               Write(LocalResources.Reports._IncidentsEscalations.TotalNumberOfEscalatedIncidents);

            
            #line default
            #line hidden
// lbTotalIncidentsEscalated and lbTotalIncidentsEscalatedPerc are also looked up by id. LoadCharts
// puts the loading text into chartdiv before posting, so the fixed 400px area shows something
// while the reply is pending.
WriteLiteral(":</td>\r\n                <td" +
" class=\"right\"" +
"><strong><span" +
" id=\"lbTotalIncidentsEscalated\"" +
"></span></strong></td>\r\n                <td" +
" class=\"right\"" +
"><span" +
" id=\"lbTotalIncidentsEscalatedPerc\"" +
"></span></td>\r\n            </tr>\r\n        </table>\r\n\r\n        <div" +
" id=\"chartdiv\"" +
" style=\"height: 400px;\"" +
" class=\"chart\"" +
"></div>\r\n\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n<script" +
" type=\"text/javascript\"" +
">\r\n    function LoadCharts() {\r\n        $(\'#chartdiv\').html(Localization_Loading" +
");\r\n\r\n        $.post(\r\n            \'");

            
            #line 49 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
       // Url.Action resolves the IncidentsEscalationsData action on Reports into a URL, which
       // lands inside a quoted script string as the post target.
       Write(Url.Action("IncidentsEscalationsData", "Reports"));

            
            #line default
            #line hidden
// jQuery calls the dateFilter function while it serialises the post, so the dropdown value is read
// at send time. The reply is read through the fields TotalIncidents and TotalIncidentsEscalatated.
// The percentage is rounded to a whole number: 3 escalated of 8 gives 37.5, shown as (38 %). It is
// skipped when TotalIncidents is 0, which avoids a division by zero.
WriteLiteral("\',\r\n            { dateFilter: function() { return $(\'#ddlDateFilter\').val(); } " +
"},\r\n            function (data) {\r\n                $(\'#lbTotalIncidents\').html(dat" +
"a.TotalIncidents);\r\n                $(\'#lbTotalIncidentsEscalated\').html(data.T" +
"otalIncidentsEscalatated);\r\n\r\n                if (data.TotalIncidents > 0) {\r\n   " +
"                 $(\'#lbTotalIncidentsEscalatedPerc\').html(\'(\' + Math.round(data." +
"TotalIncidentsEscalatated * 100 / data.TotalIncidents) + \' %)\');\r\n               " +
" }\r\n\r\n                var chart;\r\n                var legend;\r\n\r\n               " +
" var chartData = [{\r\n                    label: \"");

            
            #line 62 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
                      // Html.Raw writes the localized label without HTML encoding, because it
                      // becomes the content of a script string rather than HTML text.
                      Write(Html.Raw(LocalResources.Reports._IncidentsEscalations.Escalated));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                    value: data.TotalIncidentsEscalatated,\r\n      " +
"              pulled: true\r\n                }, {\r\n                    label:" +
" \"");

            
            #line 65 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
                      Write(Html.Raw(LocalResources.Reports._IncidentsEscalations.NotEscalated));

            
            #line default
            #line hidden
// The second slice is the remainder: 10 incidents with 4 escalated give a value of 6. Through
// pulledField, only the escalated slice is drawn pulled out of the pie.
WriteLiteral("\",\r\n                    value: data.TotalIncidents - data.TotalInciden" +
"tsEscalatated,\r\n                    pulled: false\r\n                }];\r\n      " +
"          \r\n                // PIE CHART\r\n                chart = new AmChart" +
"s.AmPieChart();\r\n                chart.dataProvider = chartData;\r\n               " +
" chart.titleField = \"label\";\r\n                chart.valueField = \"value\";\r\n     " +
"           chart.pulledField = \"pulled\";\r\n                chart.outlineColor =" +
" \"#FFFFFF\";\r\n                chart.outlineAlpha = 0.8;\r\n                chart." +
"outlineThickness = 2;\r\n                // this makes the chart 3D\r\n             " +
"   chart.depth3D = 15;\r\n                chart.angle = 30;\r\n                cha" +
"rt.startEffect = \'>\';\r\n                chart.addTitle(\'");

            
            #line 84 "..\..\Areas\Reports\Views\Custom\_IncidentsEscalations.cshtml"
                           // The main chart title reuses the heading's resource. The second title
                           // repeats the visible text of the selected date filter option.
                           Write(Html.Raw(LocalResources.Reports._IncidentsEscalations.IncidentsAndEscalations));

            
            #line default
            #line hidden
// Emptying chartdiv removes the loading text just before the chart draws into it. On a failed post
// the server's response text is shown in an alert, and chartdiv keeps the loading text.
WriteLiteral("\', 20, \'#3E576F\', 0, false);\r\n                chart.addTitle($(\'#ddlDate" +
"Filter option:selected\').text(), 14, \'#3E576F\', 0, false);\r\n                " +
"// WRITE\r\n                $(\'#chartdiv\').empty();\r\n                chart.write" +
"(\"chartdiv\");\r\n            },\r\n            \"json\"\r\n        )\r\n        .fail" +
"(function (error) { alert(error.responseText); })\r\n        .done(function () { " +
"});\r\n    }\r\n    \r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
