/*
 * Renders the "operators taking from queues" report: a summary table of ticket totals for
 * first-line and second-line support, two chart boxes, and client script that fills them. After
 * page load the script posts the date filter to the OperatorsTakingFromQueuesData action. The
 * reply's TotalTickets1 and TotalTickets2 are written into the table, with their sum and
 * percentage shares. OperatorsAndTicketsChart1 feeds MakeChart1, a stacked chart of incidents and
 * service requests. OperatorsAndTicketsChart2 feeds MakeChart2, an incidents-only chart, and is
 * drawn only when it has more than one row.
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
    /// Uses a dynamic model that is never read; every figure comes from the JSON reply, not from
    /// the view model.
    /// </summary>
    public class _Page_Areas_Reports_Views_Custom__OperatorsTakingFromQueues_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Reports_Views_Custom__OperatorsTakingFromQueues_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                // Casts the application instance to global_asax; the cast throws
                // InvalidCastException if the application is of another type.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("<h2>");

   Write(LocalResources.Reports._OperatorsTakingFromQueues.OperatorsAndTakingFromQueues);

WriteLiteral("</h2>\r\n\r\n<div");

WriteLiteral(" class=\"report-box\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"report-box-content\"");

WriteLiteral(">\r\n        <table>\r\n            <tr");

// The underline class on the first row sets the grand-total row apart from the two per-line rows
// beneath it.
WriteLiteral(" class=\"underline\"");

WriteLiteral(">\r\n                <td><strong>");

                               Write(LocalResources.Reports._OperatorsTakingFromQueues.TotalNumberOfTicketsTakenFromQueues);

WriteLiteral("</strong>:</td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong><span");

// The spans with ids lbTotalTickets, lbTotalTickets1stLineSupport, lbTotalTickets2ndLineSupport
// and the two ...Perc spans are empty here; only the success handler in LoadCharts fills them.
WriteLiteral(" id=\"lbTotalTickets\"");

WriteLiteral("></span></strong></td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("></td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

                Write(LocalResources.Reports._OperatorsTakingFromQueues.TotalNumberOfTickets1stLineSupport);

WriteLiteral(":</td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong><span");

WriteLiteral(" id=\"lbTotalTickets1stLineSupport\"");

WriteLiteral("></span></strong></td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><span");

WriteLiteral(" id=\"lbTotalTickets1stLineSupportPerc\"");

WriteLiteral("></span></td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

                Write(LocalResources.Reports._OperatorsTakingFromQueues.TotalNumberOfTickets2ndLineSupport);

WriteLiteral(":</td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong><span");

WriteLiteral(" id=\"lbTotalTickets2ndLineSupport\"");

WriteLiteral("></span></strong></td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><span");

WriteLiteral(" id=\"lbTotalTickets2ndLineSupportPerc\"");

WriteLiteral("></span></td>\r\n            </tr>            \r\n        </table>\r\n\r\n        <div");

WriteLiteral(" id=\"chartdiv1\"");

WriteLiteral(" style=\"height: 400px;\"");

WriteLiteral(" class=\"chart\"");

WriteLiteral("></div>\r\n        <div");

// chartdiv2 keeps its fixed 400 px height even when MakeChart2 is not called, so it then stays as
// empty space.
WriteLiteral(" id=\"chartdiv2\"");

WriteLiteral(" style=\"height: 400px;\"");

WriteLiteral(" class=\"chart\"");

WriteLiteral("></div>\r\n        \r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// LoadCharts puts the loading text only into chartdiv1; chartdiv2 stays blank until the reply is
// handled.
WriteLiteral(">\r\n    $(function () {\r\n        LoadCharts(); //init\r\n    });\r\n\r\n    function LoadCharts() {\r\n        $(\'#chartdiv1\').html(Localization_Loading);\r\n\r\n        $.post(\r\n            \'");

   // Url.Action builds the URL of the Reports controller's OperatorsTakingFromQueuesData action
   // when the page is rendered.
   Write(Url.Action("OperatorsTakingFromQueuesData", "Reports"));

// The grand total is computed on the client as TotalTickets1 + TotalTickets2. Percentages are
// written only when that sum is above zero, which avoids dividing by zero; with 0 tickets the Perc
// spans stay empty. For 30 and 10 tickets the total is 40, and Math.round gives (75 %) and (25 %).
// The two rounded shares can add up to 99 or 101. MakeChart2 runs only for more than one row, so
// with zero or one row the second chart is left out.
WriteLiteral(@"',
            { dateFilter: function() { return $('#ddlDateFilter').val(); } },
            function (data) {
                $('#lbTotalTickets').html(data.TotalTickets1 + data.TotalTickets2);

                $('#lbTotalTickets1stLineSupport').html(data.TotalTickets1);
                $('#lbTotalTickets2ndLineSupport').html(data.TotalTickets2);

                if (data.TotalTickets1 + data.TotalTickets2 > 0) {
                    $('#lbTotalTickets1stLineSupportPerc').html('(' + Math.round(data.TotalTickets1 * 100 / (data.TotalTickets1 + data.TotalTickets2)) + ' %)');
                    $('#lbTotalTickets2ndLineSupportPerc').html('(' + Math.round(data.TotalTickets2 * 100 / (data.TotalTickets1 + data.TotalTickets2)) + ' %)');
                }

                $('#chartdiv1').empty();
                $('#chartdiv2').empty();
                MakeChart1(data.OperatorsAndTicketsChart1);

                if (data.OperatorsAndTicketsChart2.length > 1)
                    MakeChart2(data.OperatorsAndTicketsChart2);
            },
            ""json""
        )
        .fail(function (error) { alert(error.responseText); })
        .done(function () { });
    }

    function MakeChart1(chartData) {
        var chart;

        var height = 150 + 25 * chartData.length;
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

   // The axis title from resources is placed unencoded inside a double-quoted script string.
   Write(Html.Raw(LocalResources.Reports._OperatorsTakingFromQueues.NumberOfTickets));

WriteLiteral("\";\r\n        valueAxis.titleBold = false;\r\n        chart.addValueAxis(valueAxis);\r\n\r\n        // GRAPHS\r\n        // first graph                          \r\n        var graph = new AmCharts.AmGraph();\r\n        graph.title = \"");

   Write(Html.Raw(LocalResources.Reports._OperatorsTakingFromQueues.Incidents));

// With stackType "regular" on the value axis, the incidents and serviceRequests graphs stack into
// one bar per category. Each data row therefore needs "category", "incidents" and
// "serviceRequests" fields.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText = \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"incidents\";\r\n        graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fillAlphas = 1;\r\n        graph.fillColors = [\"#FF7575\",\"#FF9D9D\"];\r\n        graph.cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        // second graph              \r\n        var graph = new AmCharts.AmGraph();\r\n        graph.title = \"");

   Write(Html.Raw(LocalResources.Reports._OperatorsTakingFromQueues.ServiceRequests));

// The second graph redeclares var graph. In JavaScript this only reassigns the same
// function-scoped variable, which is harmless because the first graph object was already added to
// the chart.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText = \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"serviceRequests\";\r\n        graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fillAlphas = 1;\r\n        graph.fillColors = [\"#86AAFD\",\"#A9C2FE\"];\r\n        graph.cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        // LEGEND                  \r\n        var legend = new AmCharts.AmLegend();\r\n        legend.borderAlpha = 0;\r\n        legend.horizontalGap = 10;\r\n        legend.autoMargins = false;\r\n        legend.marginLeft = 0;\r\n        legend.marginRight = 0;\r\n        legend.position = \'top\';\r\n        chart.addLegend(legend);\r\n                            \r\n        chart.addTitle(\'");

   Write(Html.Raw(LocalResources.Reports._OperatorsTakingFromQueues.The1stLineSupport));

// MakeChart1's height is 150 + 25 per row, 35 px more than MakeChart2's 115 + 25 per row;
// MakeChart1 has a legend at the top and MakeChart2 has none. For 3 rows that gives 225 px and 190
// px.
WriteLiteral("', 16, \'#3E576F\', 0, false);\r\n        // WRITE                  \r\n        chart.write(\"chartdiv1\");\r\n    }\r\n\r\n    function MakeChart2(chartData) {\r\n        var chart;\r\n\r\n        var height = 115 + 25 * chartData.length;\r\n        $(\'#chartdiv2\').css(\'height\', height + \'px\');\r\n\r\n        // SERIAL CHART\r\n        chart = new AmCharts.AmSerialChart();\r\n        chart.dataProvider = chartData;\r\n        chart.categoryField = \"category\";\r\n        chart.rotate = true;\r\n        //chart.depth3D = 5;\r\n        //chart.angle = 45;\r\n\r\n        // AXES\r\n        // category\r\n        var categoryAxis = chart.categoryAxis;\r\n        categoryAxis.gridAlpha = 0;\r\n        categoryAxis.axisAlpha = 0.25;\r\n        categoryAxis.gridPosition = \"start\";\r\n\r\n        // value\t\t\t\t                \r\n        var valueAxis = new AmCharts.ValueAxis();\r\n        valueAxis.stackType = \"regular\";\r\n        valueAxis.gridAlpha = 0;\r\n        valueAxis.axisAlpha = 0.25;\r\n        valueAxis.labelsEnabled = true;\r\n        valueAxis.integersOnly = true;\r\n        valueAxis.title = \"");

   Write(Html.Raw(LocalResources.Reports._OperatorsTakingFromQueues.NumberOfTickets));

WriteLiteral("\";\r\n        valueAxis.titleBold = false;\r\n\r\n        chart.addValueAxis(valueAxis);\r\n\r\n        // GRAPHS\r\n        // first graph                          \r\n        var graph = new AmCharts.AmGraph();\r\n        graph.title = \"");

   Write(Html.Raw(LocalResources.Reports._OperatorsTakingFromQueues.Incidents));

// MakeChart2 has a single incidents graph, so its rows only need "category" and "incidents"
// fields.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText = \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"incidents\";\r\n        graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fillAlphas = 1;\r\n        graph.fillColors = [\"#FF7575\", \"#FF9D9D\"];\r\n        graph.cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        chart.addTitle(\'");

   // The localized second-line title is written between single quotes as the first argument of
   // addTitle.
   Write(Html.Raw(LocalResources.Reports._OperatorsTakingFromQueues.The2ndLineSupport));

WriteLiteral("\', 16, \'#3E576F\', 0, false);\r\n        // WRITE                  \r\n        chart.write(\"chartdiv2\");\r\n    }\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
