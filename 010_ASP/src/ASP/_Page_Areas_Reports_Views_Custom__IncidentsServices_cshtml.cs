/*
 * Renders a report fragment that breaks incidents down by service. Execute writes a heading, a
 * total count span, a chart container and a script that defines LoadCharts. LoadCharts posts the
 * selected date filter to the IncidentsServicesData action of Reports, shows the total and draws a
 * 3D AmCharts pie. The pie's slices come straight from the reply's IncidentsServicesChart array,
 * whose items must carry label and value fields.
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
    
    #line 2 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
    
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
    
    #line default
    #line hidden
    using global::System.Web.WebPages;
    using global::Trirand.Web.Mvc;
    using global::RequestorLicense;
    using global::Requestor.Domain.Repository;
    
    
    public partial class _Page_Areas_Reports_Views_Custom__IncidentsServices_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Reports_Views_Custom__IncidentsServices_cshtml()
        {
        }
        /// <summary>
        /// Gives the running application as global_asax. The explicit cast throws
        /// InvalidCastException for any other application type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Output is written in call order, so the literal and encoded writes must stay in sequence
        /// to keep the markup well formed.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<h2>");

            
            #line 19 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
Write(LocalResources.Reports._IncidentsServices.IncidentsByServices);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n<div" +
" class=\"report-box\"" +
">\r\n    <div" +
" class=\"report-box-content\"" +
">\r\n        <table>\r\n            <tr>\r\n   " +
"             <td><strong>");

            
            #line 24 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
                       Write(LocalResources.Reports._IncidentsServices.TotalNumberOfIncidents);

            
            #line default
            #line hidden
// lbTotalIncidents starts empty and is filled by id from the reply. chartdiv gets a fixed 400px
// height, and LoadCharts first fills it with the loading text.
WriteLiteral("</strong>:</td>\r\n                <td" +
" class=\"right\"" +
"><strong><span" +
" id=\"lbTotalIncidents\"" +
"></span></strong></td>\r\n            </tr>\r\n        </table>\r\n\r\n        <div" +
" id=\"chartdiv\"" +
" style=\"height: 400px;\"" +
" class=\"chart\"" +
"></div>\r\n\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n<script" +
" type=\"text/javascript\"" +
">\r\n    function LoadCharts() {\r\n        $(\'#chartdiv\').html(Localization_Loading" +
");\r\n\r\n        $.post(\r\n            \'");

            
            #line 44 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
       // Url.Action resolves IncidentsServicesData on Reports into the post URL, quoted inside the
       // script.
       Write(Url.Action("IncidentsServicesData", "Reports"));

            
            #line default
            #line hidden
// jQuery evaluates the dateFilter function during serialisation, so the current dropdown value is
// sent. Each array item becomes one slice: [{label:"Email",value:5},{label:"Network",value:3}]
// draws two slices sized 5 and 3. No pulledField is set, so no slice is pulled out.
WriteLiteral("\',\r\n            { dateFilter: function() { return $(\'#ddlDateFilter\').val(); } " +
"},\r\n            function (data) {\r\n                $(\'#lbTotalIncidents\').html(dat" +
"a.TotalIncidents);\r\n\r\n                var chart;\r\n                var legend;\r" +
"\n\r\n                // PIE CHART\r\n                chart = new AmCharts.AmPieChar" +
"t();\r\n                chart.dataProvider = data.IncidentsServicesChart;\r\n     " +
"           chart.titleField = \"label\";\r\n                chart.valueField = \"va" +
"lue\";\r\n                chart.outlineColor = \"#FFFFFF\";\r\n                chart.o" +
"utlineAlpha = 0.8;\r\n                chart.outlineThickness = 2;\r\n              " +
"  // this makes the chart 3D\r\n                chart.depth3D = 15;\r\n            " +
"    chart.angle = 30;\r\n                chart.addTitle(\'");

            
            #line 62 "..\..\Areas\Reports\Views\Custom\_IncidentsServices.cshtml"
                           // Html.Raw emits the localized title unencoded as the content of a
                           // single-quoted script string.
                           Write(Html.Raw(LocalResources.Reports._IncidentsServices.IncidentsAndServices));

            
            #line default
            #line hidden
// The chart container is emptied just before drawing, which replaces the loading text. On failure
// the response text appears in an alert, and the loading text stays.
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
