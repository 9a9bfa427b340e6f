/*
 * Renders the incidents SLA report fragment: a heading, a three-row summary table whose value
 * cells are empty spans, two empty chart containers, and a script that fills them on the client.
 * The server side only inserts localized texts and the URL of the Reports controller's
 * IncidentsSlaData action into fixed HTML and JavaScript text, in document order. The script's
 * LoadCharts posts the value of the #ddlDateFilter element to that action. It writes the totals
 * and rounded percentages into the spans by id, then passes the priority series to MakeChart1 and,
 * when it has more than one entry, the customer series to MakeChart2. The element ids written here
 * must match the selectors used in the script.
 */
namespace ASP
{
    using RequestorWebMVC;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    using Trirand.Web.Mvc;
    using Microsoft.Web.Infrastructure.DynamicValidationHelper;
    using System.Security;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Microsoft.CSharp.RuntimeBinder;
    using System.Runtime.CompilerServices;
    using Trirand;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System;

    /// <summary>
    /// View page with a dynamic model; Execute never reads the model, so any model or none can be
    /// passed.
    /// </summary>
    public class _Page_Areas_Reports_Views_Custom__IncidentsSLA_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Reports_Views_Custom__IncidentsSLA_cshtml()
        {
        }

        /// <summary>
        /// Typed access to the running application object; the cast throws InvalidCastException
        /// when the application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes the whole fragment to the response in one pass; the order of the WriteLiteral and
        /// Write calls is the order of the output, so moving a call moves its text.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n<h2>");

            
            #line 1 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
// Write HTML-encodes the resource text, so any markup in it shows as plain text in the heading.
Write(LocalResources.Reports._IncidentsSLA.IncidentsHandlingSLA);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n<div class=\"report-box\">\r\n    <div class=\"report-box-content\">\r\n        " +
"<table>\r\n            <tr class=\"underline\">\r\n                <td><strong>");

            
            #line 6 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                                      Write(LocalResources.Reports._IncidentsSLA.TotalNumberOfIncidents);

            
            #line default
            #line hidden
// The value spans start empty; LoadCharts fills lbTotalIncidents, lbTotalIncidentsBeforeDeadline,
// lbTotalAfterDeadline and the two percentage spans only after the post succeeds.
WriteLiteral(@"</strong>:</td>
                <td class=""right""><strong><span id=""lbTotalIncidents""></span></strong></td>
                <td class=""right""></td>
            </tr>
            <tr>
                <td>");

            
            #line 10 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                Write(LocalResources.Reports._IncidentsSLA.TotalNnumberOfIncidentsHandledWithinSLA);

            
            #line default
            #line hidden
WriteLiteral(@":</td>
                <td class=""right""><strong><span id=""lbTotalIncidentsBeforeDeadline""></span></strong></td>
                <td class=""right""><span id=""lbTotalIncidentsBeforeDeadlinePerc""></span></td>
            </tr>
            <tr>
                <td>");

            
            #line 14 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                Write(LocalResources.Reports._IncidentsSLA.TotalNnumberOfIncidentsNotHandledWithinSLA);

            
            #line default
            #line hidden
// Both chart divs have a fixed 500px height. LoadCharts first puts the Localization_Loading text
// in them, and only the success callback empties them, so after a failed post they keep that text
// while the response text is shown in an alert.
WriteLiteral(@":</td>
                <td class=""right""><strong><span id=""lbTotalAfterDeadline""></span></strong></td>
                <td class=""right""><span id=""lbTotalIncidentsAfterDeadlinePerc""></span></td>
            </tr>
        </table>

        <div id=""chartdiv1"" style=""height: 500px;"" class=""chart""></div>
        <div id=""chartdiv2"" style=""height: 500px;"" class=""chart""></div>

    </div>
</div>




<script type=""text/javascript"">
    function LoadCharts() {
        $('#chartdiv1').html(Localization_Loading);
        $('#chartdiv2').html(Localization_Loading);

        $.post(
            '");

            
            #line 36 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
   // The action URL lands inside a single-quoted script string. The posted dateFilter is a
   // function, which jQuery calls while serializing the data, so the dropdown value is read at the
   // moment of the post.
   Write(Url.Action("IncidentsSlaData", "Reports"));

            
            #line default
            #line hidden
// The within-SLA count is not sent; it is TotalIncidents minus TotalIncidentsAfterDeadline.
// Percentages are set only when TotalIncidents is above zero, which avoids dividing by zero and
// leaves those spans empty. With 8 incidents and 3 late, within is 5, 5*100/8 = 62.5 rounds to 63
// % and 3*100/8 = 37.5 rounds to 38 %, so the two shown values can add up to 101. A late count
// above zero turns the late count and its percentage red.
WriteLiteral(@"',
            { dateFilter: function () { return $('#ddlDateFilter').val(); } },
            function (data) {
                $('#lbTotalIncidents').html(data.TotalIncidents);
                $('#lbTotalIncidentsBeforeDeadline').html(data.TotalIncidents - data.TotalIncidentsAfterDeadline);
                $('#lbTotalAfterDeadline').html(data.TotalIncidentsAfterDeadline);

                if (data.TotalIncidents > 0) {
                    $('#lbTotalIncidentsBeforeDeadlinePerc').html('(' + Math.round((data.TotalIncidents - data.TotalIncidentsAfterDeadline) * 100 / data.TotalIncidents) + ' %)');
                    $('#lbTotalIncidentsAfterDeadlinePerc').html('(' + Math.round(data.TotalIncidentsAfterDeadline * 100 / data.TotalIncidents) + ' %)');

                    if (data.TotalIncidentsAfterDeadline > 0) {
                        $('#lbTotalAfterDeadline').css('color', 'red');
                        $('#lbTotalIncidentsAfterDeadlinePerc').css('color', 'red');
                    }
                }

                $('#chartdiv1').empty();
                $('#chartdiv2').empty();

                MakeChart1(data.IncidentsSlaPrioritiesChart);

                if (data.IncidentsSlaCustomersChart.length > 1)
                    MakeChart2(data.IncidentsSlaCustomersChart);
            },
            ""json""
        )
        .fail(function (error) { alert(error.responseText); })
        .done(function () { });
    }



    function MakeChart1(data) {
        var chart;

        // SERIAL CHART
        chart = new AmCharts.AmSerialChart();
        chart.dataProvider = data;
        chart.categoryField = ""priority"";
        chart.plotAreaBorderAlpha = 0.2;
        chart.depth3D = 25;
        chart.angle = 30;

        // AXES
        // category
        var categoryAxis = chart.categoryAxis;
        categoryAxis.gridAlpha = 0.1;
        categoryAxis.axisAlpha = 0;
        categoryAxis.gridPosition = ""start"";
        categoryAxis.fontSize = 18;
        categoryAxis.color = ""#F6931F"";
        categoryAxis.title = """);

            
            #line 72 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
          // Html.Raw puts the resource text into the double-quoted script string without encoding,
          // so the script stays valid only if that text holds no double quote or line break.
          // MakeChart1 draws each element's beforeDeadline and afterDeadline as two stacked
          // columns over its priority field.
          Write(Html.Raw(LocalResources.Reports._IncidentsSLA.Priority));

            
            #line default
            #line hidden
WriteLiteral(@""";
        categoryAxis.titleBold = false;

        // value
        var valueAxis = new AmCharts.ValueAxis();
        valueAxis.stackType = ""regular"";
        valueAxis.gridAlpha = 0.1;
        valueAxis.axisAlpha = 0;
        valueAxis.title = """);

            
            #line 80 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                                   Write(Html.Raw(LocalResources.Reports._IncidentsSLA.NumberOfIncidents));

            
            #line default
            #line hidden
WriteLiteral(@""";
        valueAxis.titleBold = false;
        valueAxis.integersOnly = true;
        chart.addValueAxis(valueAxis);

        // GRAPHS
        // first graph    
        var graph = new AmCharts.AmGraph();
        graph.title = """);

            
            #line 87 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                  Write(Html.Raw(LocalResources.Reports._IncidentsSLA.HandledWithinSLA));

            
            #line default
            #line hidden
WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.valueField = ""beforeDeadline"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 1;
        graph.fillColors = ""#71D467"";
        chart.addGraph(graph);

        // second graph              
        graph = new AmCharts.AmGraph();
        graph.title = """);

            
            #line 96 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                  Write(Html.Raw(LocalResources.Reports._IncidentsSLA.NotHandledWithinSLA));

            
            #line default
            #line hidden
WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.valueField = ""afterDeadline"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 1;
        graph.fillColors = ""#BA4E53"";
        chart.addGraph(graph);

        // LEGEND                  
        var legend = new AmCharts.AmLegend();
        legend.borderAlpha = 0.05;
        legend.horizontalGap = 10;
        chart.addLegend(legend);

        chart.addTitle('");

            
            #line 109 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                   Write(Html.Raw(LocalResources.Reports._IncidentsSLA.IncidentsHandlingSLA));

            
            #line default
            #line hidden
WriteLiteral("', 20, \'#3E576F\', 0, false);\r\n        chart.addTitle(\'");

            
            #line 110 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                   Write(Html.Raw(LocalResources.Reports._IncidentsSLA.byPriorities));

            
            #line default
            #line hidden
WriteLiteral("\', 16, \'#3E576F\', 0, false);\r\n        chart.addLabel(\'14%\', \'93%\', \'");

            
            #line 111 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                             // Two labels placed by percentages of the chart area, 14% and 81%
                             // across at 93% down, show the localized names of the VeryLow and
                             // Critical priorities at half opacity; their place does not depend on
                             // the data.
                             Write(Html.Raw(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.PriorityEnum.VeryLow)));

            
            #line default
            #line hidden
WriteLiteral("\', \'left\', 12, \'#000\', 0, 0.5, false)\r\n        chart.addLabel(\'81%\', \'93%\', \'");

            
            #line 112 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                             Write(Html.Raw(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.PriorityEnum.Critical)));

            
            #line default
            #line hidden
WriteLiteral(@"', 'left', 12, '#000', 0, 0.5, false)
        // WRITE
        chart.write(""chartdiv1"");
    }

    function MakeChart2(data) {
        var chart;

        // SERIAL CHART
        chart = new AmCharts.AmSerialChart();
        chart.dataProvider = data;
        chart.categoryField = ""customerName"";
        chart.plotAreaBorderAlpha = 0.2;
        chart.depth3D = 25;
        chart.angle = 30;

        // AXES
        // category
        var categoryAxis = chart.categoryAxis;
        categoryAxis.gridAlpha = 0.1;
        categoryAxis.axisAlpha = 0;
        categoryAxis.gridPosition = ""start"";
        categoryAxis.title = """);

            
            #line 135 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
          Write(Html.Raw(LocalResources.Reports._IncidentsSLA.Customer));

            
            #line default
            #line hidden
// Customer names are rotated 45 degrees once the series has more than four entries, so five or
// more customers are drawn slanted and up to four level.
WriteLiteral(@""";
        categoryAxis.titleBold = false;
        categoryAxis.labelRotation = data.length > 4 ? 45 : 0;

        // value
        var valueAxis = new AmCharts.ValueAxis();
        valueAxis.stackType = ""regular"";
        valueAxis.gridAlpha = 0.1;
        valueAxis.axisAlpha = 0;
        valueAxis.title = """);

            
            #line 142 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                                   Write(Html.Raw(LocalResources.Reports._IncidentsSLA.NumberOfIncidents));

            
            #line default
            #line hidden
// Apart from the category field, axis title, label rotation, end labels and second title,
// MakeChart2 repeats MakeChart1's settings, so a change to colours, stacking or legend must be
// made in both.
WriteLiteral(@""";
        valueAxis.titleBold = false;
        valueAxis.integersOnly = true;
        chart.addValueAxis(valueAxis);

        // GRAPHS
        // first graph    
        var graph = new AmCharts.AmGraph();
        graph.title = """);

            
            #line 149 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                  Write(Html.Raw(LocalResources.Reports._IncidentsSLA.HandledWithinSLA));

            
            #line default
            #line hidden
WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.valueField = ""beforeDeadline"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 1;
        graph.fillColors = ""#71D467"";
        chart.addGraph(graph);

        // second graph              
        graph = new AmCharts.AmGraph();
        graph.title = """);

            
            #line 158 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                  Write(Html.Raw(LocalResources.Reports._IncidentsSLA.NotHandledWithinSLA));

            
            #line default
            #line hidden
WriteLiteral(@""";
        graph.labelText = ""[[value]]"";
        graph.valueField = ""afterDeadline"";
        graph.type = ""column"";
        graph.lineAlpha = 0;
        graph.fillAlphas = 1;
        graph.fillColors = ""#BA4E53"";
        chart.addGraph(graph);

        // LEGEND                  
        var legend = new AmCharts.AmLegend();
        legend.borderAlpha = 0.05;
        legend.horizontalGap = 10;
        chart.addLegend(legend);
        chart.addTitle('");

            
            #line 169 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                   Write(Html.Raw(LocalResources.Reports._IncidentsSLA.IncidentsHandlingSLA));

            
            #line default
            #line hidden
WriteLiteral("', 20, \'#3E576F\', 0, false);\r\n        chart.addTitle(\'");

            
            #line 170 "..\..\Areas\Reports\Views\Custom\_IncidentsSLA.cshtml"
                   Write(Html.Raw(LocalResources.Reports._IncidentsSLA.byCustomers));

            
            #line default
            #line hidden
// MakeChart2 draws into chartdiv2 by id; with one customer entry or none it is never called, and
// the div stays empty after LoadCharts cleared it.
WriteLiteral("\', 16, \'#3E576F\', 0, false);\r\n        // WRITE\r\n        chart.write(\"chartdi" +
"v2\");\r\n    }\r\n    \r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
