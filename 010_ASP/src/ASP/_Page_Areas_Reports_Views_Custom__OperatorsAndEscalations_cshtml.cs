/*
 * Renders the "operators and escalations" report as an HTML shell plus client script: a localized
 * heading, an empty total-tickets label and an empty chart box. After page load the script posts
 * the selected date filter to the OperatorsAndEscalationsData action, writes the returned total
 * into the label and passes the returned rows to MakeChart1. MakeChart1 draws a horizontal
 * AmCharts column chart with one bar per category. Execute only writes markup; all figures arrive
 * later in the JSON response.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Requestor;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using RequestorLicense;
    using RequestorWebMVC;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    
    /// <summary>
    /// The model type is dynamic and never read, because the page gets its data by AJAX after
    /// rendering rather than from the view model.
    /// </summary>
    public class _Page_Areas_Reports_Views_Custom__OperatorsAndEscalations_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Reports_Views_Custom__OperatorsAndEscalations_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                // Casts the running HttpApplication to global_asax; a different application type
                // would make this cast throw InvalidCastException when the property is read.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("<h2>");

   // Write HTML-encodes the localized heading text, unlike the Html.Raw calls further down, which
   // emit resource text unencoded inside script string literals.
   Write(LocalResources.Reports._OperatorsAndEscalations.OperatorsAndEscalations);

WriteLiteral("</h2>\r\n\r\n<div");

WriteLiteral(" class=\"report-box\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"report-box-content\"");

WriteLiteral(">\r\n        <table>\r\n            <tr>\r\n                <td><strong>");

                               Write(LocalResources.Reports._OperatorsAndEscalations.TotalNumberOfTickets);

WriteLiteral("</strong>:</td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong><span");

WriteLiteral(" id=\"lbTotalTickets\"");

WriteLiteral("></span></strong></td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("></td>\r\n            </tr>\r\n        </table>\r\n\r\n        <div");

WriteLiteral(" id=\"chartdiv1\"");

WriteLiteral(" style=\"height: 400px;\"");

WriteLiteral(" class=\"chart\"");

WriteLiteral("></div>\r\n        \r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// LoadCharts runs once when the DOM is ready, fills the chart box with the Localization_Loading
// text and then posts the filter; that text stays visible until the response arrives, and on
// failure the server's response text is shown in an alert.
WriteLiteral(">\r\n    $(function () {\r\n        LoadCharts(); //init\r\n    });\r\n\r\n    function LoadCharts() {\r\n        $(\'#chartdiv1\').html(Localization_Loading);\r\n\r\n        $.post(\r\n            \'");

   // Url.Action resolves the route URL of the Reports controller's OperatorsAndEscalationsData
   // action at render time, so the script posts to whatever path routing produces.
   Write(Url.Action("OperatorsAndEscalationsData", "Reports"));

// jQuery calls the dateFilter function while serializing the data, so #ddlDateFilter is read when
// the request is sent. In MakeChart1 the box height grows with the row count: 4 categories give
// 115 + 25 * 4 = 215 px. Each row needs a "category" field and an "incidents" field, and the chart
// is rotated so that bars run horizontally.
WriteLiteral(@"',
            { dateFilter: function() { return $('#ddlDateFilter').val(); } },
            function (data) {
                $('#lbTotalTickets').html(data.TotalTickets1);

                $('#chartdiv1').empty();
                MakeChart1(data.OperatorsAndTicketsChart1);
            },
            ""json""
        )
        .fail(function (error) { alert(error.responseText); })
        .done(function () { });
    }

    function MakeChart1(chartData) {
        var chart;

        var height = 115 + 25 * chartData.length;
        $('#chartdiv1').css('height', height + 'px');

        // SERIAL CHART
        chart = new AmCharts.AmSerialChart();
        chart.dataProvider = chartData;
        chart.categoryField = ""category"";
        chart.rotate = true;
        //chart.depth3D = 5;
        //chart.angle = 45;

        // AXES
        // category
        var categoryAxis = chart.categoryAxis;
        categoryAxis.gridAlpha = 0;
        categoryAxis.axisAlpha = 0.25;
        categoryAxis.gridPosition = ""start"";

        // value				                
        var valueAxis = new AmCharts.ValueAxis();
        valueAxis.stackType = ""regular"";
        valueAxis.gridAlpha = 0;
        valueAxis.axisAlpha = 0.25;
        valueAxis.labelsEnabled = true;
        valueAxis.integersOnly = true;
        valueAxis.title = """);

   // The localized axis title goes between double quotes in the script, so its text is written
   // unencoded and as it stands.
   Write(Html.Raw(LocalResources.Reports._OperatorsAndEscalations.NumberOfIncidents));

WriteLiteral("\";\r\n        valueAxis.titleBold = false;\r\n        chart.addValueAxis(valueAxis);\r\n\r\n        // GRAPHS\r\n        // first graph                          \r\n        var graph = new AmCharts.AmGraph();\r\n        graph.title = \"Incidents\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText = \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"incidents\";\r\n        graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fillAlphas = 1;\r\n        graph.fillColors = [\"#FF7575\",\"#FF9D9D\"];\r\n        graph.cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        // LEGEND                                             \r\n        chart.addTitle(\'");

   // The localized chart title is placed between single quotes as the first argument of addTitle.
   Write(Html.Raw(LocalResources.Reports._OperatorsAndEscalations.IncidentsEscalatedByOperators));

WriteLiteral("\', 16, \'#3E576F\', 0, false);\r\n        // WRITE                  \r\n        chart.write(\"chartdiv1\");\r\n    }\r\n    \r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
