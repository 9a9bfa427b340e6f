/*
 * Renders the operators SLA report panel: a heading, a three-row summary table whose number cells
 * are empty spans, an empty chart container, and an inline script that fills them. When the page
 * is ready, the script posts the selected date filter to the OperatorsSlaData action. It writes
 * the within-SLA and outside-SLA totals and their shares into the spans, then passes the returned
 * OperatorsSlaChart rows to an AmCharts builder. The span ids and chartdiv1 written here are the
 * only link between markup and script, so renaming one side breaks the other.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Caching;


    /// <summary>
    /// The model type is object and is never read; every value comes from resources, the URL
    /// helper, or the browser-side request.
    /// </summary>
    public class _Page_Areas_Reports_Views_Custom__OperatorsSLA_cshtml : System.Web.Mvc.WebViewPage<object> {

        public _Page_Areas_Reports_Views_Custom__OperatorsSLA_cshtml() {
        }

        /// <summary>
        /// Gives the page typed access to the running application object; the cast throws
        /// InvalidCastException if the application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes the page top to bottom, alternating literal text with resource values; plain
        /// Write HTML-encodes its value, while values wrapped in Html.Raw go out as they are.
        /// </summary>
        public override void Execute() {
            WriteLiteral("<h2>");
            
            
            #line 2 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
     Write(LocalResources.Reports._OperatorsSLA.OperatorsAndHandlingSLA);

            
            #line default
            #line hidden
            WriteLiteral("</h2>\r\n\r\n<div");

WriteLiteral(" class=\"report-box\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"report-box-content\"");

WriteLiteral(">\r\n        <p>");

            
            #line 11 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
      Write(LocalResources.Reports._OperatorsSLA.Subtitle);

            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n\r\n        <table>\r\n            <tr");

WriteLiteral(" class=\"underline\"");

WriteLiteral(">\r\n                <td><strong>");

            
            #line 14 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
                                       Write(LocalResources.Reports._OperatorsSLA.TotalNumberOfIncidents);

            
            #line default
            #line hidden
            WriteLiteral("</strong>:</td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong><span");

// This span starts empty and the script fills it with the sum of both totals; the ids on this span
// and the next four must match the jQuery selectors in the script.
WriteLiteral(" id=\"lbTotalIncidents\"");

WriteLiteral("></span></strong></td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("></td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 17 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
                 Write(LocalResources.Reports._OperatorsSLA.TotalNnumberOfIncidentsHandledWithinSLA);

            
            #line default
            #line hidden
            WriteLiteral(":</td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong><span");

WriteLiteral(" id=\"lbTotalIncidentsBeforeDeadline\"");

WriteLiteral("></span></strong></td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><span");

WriteLiteral(" id=\"lbTotalIncidentsBeforeDeadlinePerc\"");

WriteLiteral("></span></td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 20 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
                 Write(LocalResources.Reports._OperatorsSLA.TotalNnumberOfIncidentsNotHandledWithinSLA);

            
            #line default
            #line hidden
            WriteLiteral(":</td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><strong><span");

WriteLiteral(" id=\"lbTotalAfterDeadline\"");

WriteLiteral("></span></strong></td>\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral("><span");

WriteLiteral(" id=\"lbTotalIncidentsAfterDeadlinePerc\"");

WriteLiteral("></span></td>\r\n            </tr>\r\n        </table>\r\n\r\n        <div");

// The 400px height only holds space while loading; MakeChart1 resets the height to fit the number
// of rows.
WriteLiteral(" id=\"chartdiv1\"");

WriteLiteral(" style=\"height: 400px;\"");

WriteLiteral(" class=\"chart\"");

WriteLiteral("></div>\r\n        \r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// LoadCharts is the single entry point: it swaps the chart area for the loading text and posts
// once, so calling it again re-requests the data and rebuilds the summary and chart.
WriteLiteral(">\r\n    $(function () {\r\n        LoadCharts(); //init\r\n    });\r\n\r\n    function L" +
"oadCharts() {\r\n        $(\'#chartdiv1\').html(Localization_Loading);\r\n\r\n        $.post" +
"(\r\n            \'");

            
            #line 70 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
           // Url.Action resolves the OperatorsSlaData action of the Reports controller to a URL,
           // which is written inside the JS string as the post target.
           Write(Url.Action("OperatorsSlaData", "Reports"));

            
            #line default
            #line hidden
            // dateFilter is sent as a function, which jQuery calls while serializing, so the value
            // of #ddlDateFilter is read at post time. Percentages are written only when the total
            // is above zero, which avoids dividing by zero. For example, 3 within and 1 outside
            // give (75 %) and (25 %), and any outside count above zero turns that count and its
            // share red. The loading text is cleared before the chart is drawn, and a failed post
            // shows the response body in an alert.
            WriteLiteral(@"',
            { dateFilter: function() { return $('#ddlDateFilter').val(); } },
            function (data) {
                $('#lbTotalIncidents').html(data.TotalIncidentsHandledWithinSLA + data.TotalIncidentsNotHandledWithinSLA);
                $('#lbTotalIncidentsBeforeDeadline').html(data.TotalIncidentsHandledWithinSLA);
                $('#lbTotalAfterDeadline').html(data.TotalIncidentsNotHandledWithinSLA);

                if (data.TotalIncidentsHandledWithinSLA + data.TotalIncidentsNotHandledWithinSLA > 0) {
                    $('#lbTotalIncidentsBeforeDeadlinePerc').html('(' + Math.round(data.TotalIncidentsHandledWithinSLA * 100 / (data.TotalIncidentsHandledWithinSLA + data.TotalIncidentsNotHandledWithinSLA)) + ' %)');
                    $('#lbTotalIncidentsAfterDeadlinePerc').html('(' + Math.round(data.TotalIncidentsNotHandledWithinSLA * 100 / (data.TotalIncidentsHandledWithinSLA + data.TotalIncidentsNotHandledWithinSLA)) + ' %)');

                    if (data.TotalIncidentsNotHandledWithinSLA > 0) {
                        $('#lbTotalAfterDeadline').css('color', 'red');
                        $('#lbTotalIncidentsAfterDeadlinePerc').css('color', 'red');
                    }
                }

                $('#chartdiv1').empty();
                MakeChart1(data.OperatorsSlaChart);
            },
            ""json""
        )
        .fail(function (error) { alert(error.responseText); })
        .done(function () { });
    }

    function MakeChart1(chartData) {
        var chart;

        var height = 250 + 25 * chartData.length;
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

            
            #line 132 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
       // MakeChart1 sets the container to 250px plus 25px per row, so 8 rows give 450px. It then
       // draws a rotated chart whose values stack regularly on an axis that shows integers only.
       Write(Html.Raw(LocalResources.Reports._OperatorsSLA.NumberOfIncidents));

            
            #line default
            #line hidden
            WriteLiteral("\";\r\n        valueAxis.titleBold = false;\r\n        chart.addValueAxis(valueAxis)" +
";\r\n\r\n        // GRAPHS\r\n        // first graph                          \r\n        var gr" +
"aph = new AmCharts.AmGraph();\r\n        graph.title = \"");

            
            #line 142 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
        // Each of the four graphs reads one field per row. The two outside-SLA series share a red
        // palette and the two within-SLA series a green one, with escalated series at half fill
        // opacity; the order of the addGraph calls sets the stacking order.
        Write(Html.Raw(LocalResources.Reports._OperatorsSLA.NotHandledWithinSlaAndNotEscalated));

            
            #line default
            #line hidden
            WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.balloonText = ""[[value]] ([[percents]]%)"";
        graph.valueField = ""afterDeadlineNotEscalated"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 1;
        graph.fillColors = [""#BA4E53"", ""#DF5E64""];
        graph.cornerRadiusTop = 3;
        chart.addGraph(graph);

        // second graph                          
        var graph = new AmCharts.AmGraph();
        graph.title = """);

            
            #line 156 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
        Write(Html.Raw(LocalResources.Reports._OperatorsSLA.NotHandledWithinSlaAndEscalated));

            
            #line default
            #line hidden
            WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.balloonText = ""[[value]] ([[percents]]%)"";
        graph.valueField = ""afterDeadlineEscalated"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 0.5;
        graph.fillColors = [""#BA4E53"", ""#DF5E64""];
        graph.cornerRadiusTop = 3;
        chart.addGraph(graph);

        // third graph                          
        var graph = new AmCharts.AmGraph();
        graph.title = """);

            
            #line 170 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
        Write(Html.Raw(LocalResources.Reports._OperatorsSLA.HandledWithinSlaAndNotEscalated));

            
            #line default
            #line hidden
            WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.balloonText = ""[[value]] ([[percents]]%)"";
        graph.valueField = ""beforeDeadlineNotEscalated"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 1;
        graph.fillColors = [""#71D467"", ""#88FE7C""];
        graph.cornerRadiusTop = 3;
        chart.addGraph(graph);

        // fourth graph                          
        var graph = new AmCharts.AmGraph();
        graph.title = """);

            
            #line 184 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
        Write(Html.Raw(LocalResources.Reports._OperatorsSLA.HandledWithinSlaAndEscalated));

            
            #line default
            #line hidden
            WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.balloonText = ""[[value]] ([[percents]]%)"";
        graph.valueField = ""beforeDeadlineEscalated"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 0.5;
        graph.fillColors = [""#71D467"", ""#88FE7C""];
        graph.cornerRadiusTop = 3;
        chart.addGraph(graph);

        // LEGEND                  
        var legend = new AmCharts.AmLegend();
        legend.borderAlpha = 0.05;
        legend.horizontalGap = 10;
        chart.addLegend(legend);

        // LEGEND                                             
        chart.addTitle('");

            
            #line 205 "..\..\Areas\Reports\Views\Custom\_OperatorsSLA.cshtml"
        // Adds the chart title; chart.write then renders into chartdiv1, which has already been
        // emptied and resized.
        Write(Html.Raw(LocalResources.Reports._OperatorsSLA.HandlingSLA));

            
            #line default
            #line hidden
            WriteLiteral("\', 16, \'#3E576F\', 0, false);\r\n        // WRITE                  \r\n        chart" +
".write(\"chartdiv1\");\r\n    }\r\n    \r\n</script>\r\n");

        }

    }
}
#pragma warning restore 1591
