/*
 * Renders a report section of solved tickets per operator: a heading, a subtitle, a totals table
 * with empty spans for the overall, first-line and second-line counts and percentages, and two
 * empty chart containers. The embedded script posts the selected date filter to the Reports
 * controller's OperatorsAndTicketsData action and waits for the JSON reply. The reply's
 * TotalTickets1 and TotalTickets2 fill the spans, and OperatorsAndTicketsChart1 and
 * OperatorsAndTicketsChart2 go to MakeChart1 and MakeChart2. MakeChart1 draws a rotated stacked
 * chart with four series and a legend into chartdiv1, and MakeChart2 draws one incidents series
 * into chartdiv2. The server only writes localized resource text and the action URL into the
 * markup and script; all figures arrive later from the post.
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
    
    #line 2 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
    
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
    
    #line default
    #line hidden
    using global::System.Web.WebPages;
    using global::Trirand.Web.Mvc;
    using global::RequestorLicense;
    using global::Requestor.Domain.Repository;
    
    
    public partial class _Page_Areas_Reports_Views_Custom__OperatorsAndTickets_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        /// <summary>
        /// Razor partial for solved tickets per operator; it draws one stacked bar chart for
        /// first-line support and one for second-line support.
        /// </summary>
        public _Page_Areas_Reports_Views_Custom__OperatorsAndTickets_cshtml()
        {
        }
        /// <summary>
        /// Casts the running HttpApplication to global_asax; this throws an InvalidCastException if
        /// the instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Literals and Writes must stay in sequence, because each one continues markup or script
        /// that the previous one left open.
        /// </summary>
        public override void Execute()
        {
// Write on a plain string HTML-encodes it, so the heading and table labels are safe to show as
// text, unlike the Html.Raw calls later that put resource text unencoded into the script.
WriteLiteral("<h2>");

            
            #line 19 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
Write(LocalResources.Reports._OperatorsAndTickets.OperatorsAndSolvedTickets);

            
            #line default
            #line hidden
// Opens the report-box wrapper and its content div; both stay open until the literal after the
// second-line row closes them after the chart containers.
WriteLiteral("</h2>\r\n\r\n<div" +
" class=\"report-box\"" +
">\r\n    <div" +
" class=\"report-box-content\"" +
">\r\n        <p>");

            
            #line 22 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
      Write(LocalResources.Reports._OperatorsAndTickets.Subtitle);

            
            #line default
            #line hidden
// The underlined first row holds the overall total; its third cell is left empty because no
// percentage is shown for the overall figure.
WriteLiteral("</p>\r\n\r\n        <table>\r\n            <tr" +
" class=\"underline\"" +
">\r\n                <td><strong>");

            
            #line 25 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
                       Write(LocalResources.Reports._OperatorsAndTickets.TotalNumberOfSolvedTickets);

            
            #line default
            #line hidden
// The script writes TotalTickets1 + TotalTickets2 into lbTotalTickets, which adds only when both
// arrive as JSON numbers; as strings JavaScript would join them instead.
WriteLiteral("</strong>:</td>\r\n                <td" +
" class=\"right\"" +
"><strong><span" +
" id=\"lbTotalTickets\"" +
"></span></strong></td>\r\n                <td" +
" class=\"right\"" +
"></td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 30 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
               // The count span in this row receives TotalTickets1, and its percentage is
               // TotalTickets1 over the sum of both lines.
               Write(LocalResources.Reports._OperatorsAndTickets.TotalNumber1stLineSupport);

            
            #line default
            #line hidden
// Each count has a matching Perc span. The spans stay empty when both line totals are 0.
WriteLiteral(":</td>\r\n                <td" +
" class=\"right\"" +
"><strong><span" +
" id=\"lbTotalTickets1stLineSupport\"" +
"></span></strong></td>\r\n                <td" +
" class=\"right\"" +
"><span" +
" id=\"lbTotalTickets1stLineSupportPerc\"" +
"></span></td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 33 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
               // The 400px inline heights only hold while the loading text is shown; MakeChart1
               // and MakeChart2 replace them with heights derived from their row counts.
               Write(LocalResources.Reports._OperatorsAndTickets.TotalNumber2ndLineSupport);

            
            #line default
            #line hidden
// Unlike the other report partials, this script runs LoadCharts on document ready, so the charts
// load without the hosting page calling it.
WriteLiteral(":</td>\r\n                <td" +
" class=\"right\"" +
"><strong><span" +
" id=\"lbTotalTickets2ndLineSupport\"" +
"></span></strong></td>\r\n                <td" +
" class=\"right\"" +
"><span" +
" id=\"lbTotalTickets2ndLineSupportPerc\"" +
"></span></td>\r\n            </tr>            \r\n        </table>\r\n\r\n        <div" +
" id=\"chartdiv1\"" +
" style=\"height: 400px;\"" +
" class=\"chart\"" +
"></div>\r\n        <div" +
" id=\"chartdiv2\"" +
" style=\"height: 400px;\"" +
" class=\"chart\"" +
"></div>\r\n        \r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n<script" +
" type=\"text/javascript\"" +
">\r\n    $(function () {\r\n        LoadCharts(); //init\r\n    });\r\n\r\n    function " +
"LoadCharts() {\r\n        $(\'#chartdiv1\').html(Localization_Loading);\r\n        $" +
"(\'#chartdiv2\').html(Localization_Loading);\r\n\r\n        $.post(\r\n            " +
"\'");

            
            #line 57 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
       // The posted dateFilter is a function. jQuery calls it during serialization, so the value
       // is the dropdown's current selection at send time, not its value when the page was
       // rendered.
       Write(Url.Action("OperatorsAndTicketsData", "Reports"));

            
            #line default
            #line hidden
// The overall total is the sum of the two lines, so the two percentages share one denominator.
// They can round to 101 or 99, for example 1 and 2 give 33 and 67, but 1 of 6 and 5 of 6 give 17
// and 83.
WriteLiteral("\',\r\n            { dateFilter: function() { return $(\'#ddlDateFilter\').val(); } " +
"},\r\n            function (data) {\r\n                $(\'#lbTotalTickets\').html(d" +
"ata.TotalTickets1 + data.TotalTickets2);\r\n\r\n                $(\'#lbTotalTickets" +
"1stLineSupport\').html(data.TotalTickets1);\r\n                $(\'#lbTotalTickets2n" +
"dLineSupport\').html(data.TotalTickets2);\r\n\r\n                if (data.TotalTicket" +
"s1 + data.TotalTickets2 > 0) {\r\n                    $(\'#lbTotalTickets1stLineSupp" +
"ortPerc\').html(\'(\' + Math.round(data.TotalTickets1 * 100 / (data.TotalTickets1 " +
"+ data.TotalTickets2)) + \' %)\');\r\n                    $(\'#lbTotalTickets2ndLineSu" +
"pportPerc\').html(\'(\' + Math.round(data.TotalTickets2 * 100 / (data.TotalTickets" +
"1 + data.TotalTickets2)) + \' %)\');\r\n                }\r\n\r\n                $(\'#ch" +
"artdiv1\').empty();\r\n                $(\'#chartdiv2\').empty();\r\n               " +
" MakeChart1(data.OperatorsAndTicketsChart1);\r\n                MakeChart2(data.O" +
"peratorsAndTicketsChart2);\r\n            },\r\n            \"json\"\r\n        )\r\n" +
"        .fail(function (error) { alert(error.responseText); })\r\n        .done(f" +
"unction () { });\r\n    }\r\n\r\n    function MakeChart1(chartData) {\r\n        var" +
" chart;\r\n\r\n        var height = 180 + 25 * chartData.length;\r\n        $(\'#char" +
"tdiv1\').css(\'height\', height + \'px\');\r\n\r\n        // SERIAL CHART\r\n        chart" +
" = new AmCharts.AmSerialChart();\r\n        chart.dataProvider = chartData;\r\n     " +
"   chart.categoryField = \"category\";\r\n        chart.rotate = true;\r\n        " +
"//chart.depth3D = 5;\r\n        //chart.angle = 45;\r\n\r\n        // AXES\r\n        // " +
"category\r\n        var categoryAxis = chart.categoryAxis;\r\n        categoryA" +
"xis.gridAlpha = 0;\r\n        categoryAxis.axisAlpha = 0.25;\r\n        categoryAxi" +
"s.gridPosition = \"start\";\r\n\r\n        // value\t\t\t\t                \r\n        var" +
" valueAxis = new AmCharts.ValueAxis();\r\n        valueAxis.stackType = \"regular\"" +
";\r\n        valueAxis.gridAlpha = 0;\r\n        valueAxis.axisAlpha = 0.25;\r\n     " +
"   valueAxis.labelsEnabled = true;\r\n        valueAxis.integersOnly = true;\r\n   " +
"     valueAxis.title = \"");

            
            #line 113 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
                       // Written inside a double-quoted JavaScript string without encoding, so a
                       // double quote in the translation breaks the script.
                       Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.NumberOfTickets));

            
            #line default
            #line hidden
// MakeChart1 sets its height to 180 plus 25 pixels per row, so 6 operators give 330px and an empty
// array still gives 180px. The four graphs added from here stack into one bar per operator, in the
// order end-user tickets, incidents, service requests, problems, because the value axis uses
// regular stacking.
WriteLiteral("\";\r\n        valueAxis.titleBold = false;\r\n\r\n        chart.addValueAxis(val" +
"ueAxis);\r\n\r\n        // GRAPHS\r\n        // first graph                          " +
"\r\n        var graph = new AmCharts.AmGraph();\r\n        graph.title = \"");

            
            #line 119 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
                    // The graph titles are what the legend shows, so each resource here labels one
                    // colored segment of the stacked bar.
                    Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.EndUserTickets));

            
            #line default
            #line hidden
// Each AmGraph's valueField must match a key in the server's data rows, otherwise that series
// draws nothing. The two fill colors give each column a gradient.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText =" +
" \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"endUserTickets\";\r\n " +
"       graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fi" +
"llAlphas = 1;\r\n        graph.fillColors = [\"#FDE642\",\"#FEF198\"];\r\n        grap" +
"h.cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        // second g" +
"raph              \r\n        var graph = new AmCharts.AmGraph();\r\n        graph" +
".title = \"");

            
            #line 131 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
              Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.Incidents));

            
            #line default
            #line hidden
// Incidents use the same red pair here as in MakeChart2, so the incidents segment looks the same
// in both charts.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText =" +
" \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"incidents\";\r\n      " +
"  graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fillAl" +
"phas = 1;\r\n        graph.fillColors = [\"#FF7575\",\"#FF9D9D\"];\r\n        graph.c" +
"ornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        // third graph " +
"             \r\n        var graph = new AmCharts.AmGraph();\r\n        graph.title" +
" = \"");

            
            #line 143 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
              Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.ServiceRequests));

            
            #line default
            #line hidden
// serviceRequests must match the key name in each OperatorsAndTicketsChart1 row exactly, case
// included, or this blue segment stays empty.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText " +
"= \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"serviceRequests\";\r\n" +
"        graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph" +
".fillAlphas = 1;\r\n        graph.fillColors = [\"#86AAFD\",\"#A9C2FE\"];\r\n        " +
"graph.cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        // four" +
"th graph              \r\n        var graph = new AmCharts.AmGraph();\r\n        " +
"graph.title = \"");

            
            #line 155 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
              Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.Problems));

            
            #line default
            #line hidden
// The legend sits above the chart with autoMargins off and zero side margins, so it takes space
// from the fixed height computed at the start of MakeChart1.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText" +
" = \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"problems\";\r\n     " +
"   graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fill" +
"Alphas = 1;\r\n        graph.fillColors = [\"#C8AAFF\", \"#D9C4FF\"];\r\n        gra" +
"ph.cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        // LEGEND   " +
"               \r\n        var legend = new AmCharts.AmLegend();\r\n        lege" +
"nd.borderAlpha = 0;\r\n        legend.horizontalGap = 10;\r\n        legend.aut" +
"oMargins = false;\r\n        legend.marginLeft = 0;\r\n        legend.marginRigh" +
"t = 0;\r\n        legend.position = \'top\';\r\n        chart.addLegend(legend);\r\n\r\n" +
"        chart.addTitle(\'");

            
            #line 175 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
                   // Written inside a single-quoted JavaScript string, so an apostrophe in the
                   // translation breaks the script.
                   Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.The1stLineSupport));

            
            #line default
            #line hidden
// MakeChart2 uses a base of 115 px instead of 180 because it has no legend. For example, 4
// operators give 215 px.
WriteLiteral("\', 16, \'#3E576F\', 0, false);\r\n        // WRITE                  \r\n     " +
"   chart.write(\"chartdiv1\");\r\n    }\r\n\r\n    function MakeChart2(chartData) {\r\n" +
"        var chart;\r\n\r\n        var height = 115 + 25 * chartData.length;\r\n      " +
"  $(\'#chartdiv2\').css(\'height\', height + \'px\');\r\n\r\n        // SERIAL CHART\r\n     " +
"   chart = new AmCharts.AmSerialChart();\r\n        chart.dataProvider = chartDa" +
"ta;\r\n        chart.categoryField = \"category\";\r\n        chart.rotate = true;" +
"\r\n        //chart.depth3D = 5;\r\n        //chart.angle = 45;\r\n\r\n        // AXE" +
"S\r\n        // category\r\n        var categoryAxis = chart.categoryAxis;\r\n      " +
"  categoryAxis.gridAlpha = 0;\r\n        categoryAxis.axisAlpha = 0.25;\r\n       " +
" categoryAxis.gridPosition = \"start\";\r\n\r\n        // value\t\t\t\t                \r" +
"\n        var valueAxis = new AmCharts.ValueAxis();\r\n        valueAxis.stackTyp" +
"e = \"regular\";\r\n        valueAxis.gridAlpha = 0;\r\n        valueAxis.axisAlpha" +
" = 0.25;\r\n        valueAxis.labelsEnabled = true;\r\n        valueAxis.integers" +
"Only = true;\r\n        valueAxis.title = \"");

            
            #line 215 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
                       // Both charts reuse the NumberOfTickets resource for their value axis
                       // title, so changing it renames the axis in both.
                       Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.NumberOfTickets));

            
            #line default
            #line hidden
// MakeChart2 repeats MakeChart1's rotated, stacked axis setup but adds a single graph, so each bar
// is just that operator's incident count.
WriteLiteral("\";\r\n        valueAxis.titleBold = false;\r\n\r\n        chart.addValueAxis(va" +
"lueAxis);\r\n\r\n        // GRAPHS\r\n        // first graph                          " +
"\r\n        var graph = new AmCharts.AmGraph();\r\n        graph.title = \"");

            
            #line 221 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
                    // The second-line chart shows only incidents, so its data only needs
                    // "category" and "incidents" keys.
                    Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.Incidents));

            
            #line default
            #line hidden
// No legend is added for the second chart, and the literal goes straight on to the chart title.
WriteLiteral("\";\r\n        graph.labelText = \"[[value]]\";\r\n        graph.balloonText =" +
" \"[[value]] ([[percents]]%)\";\r\n        graph.valueField = \"incidents\";\r\n      " +
"  graph.type = \"column\";\r\n        graph.lineAlpha = 0;\r\n        graph.fillAl" +
"phas = 1;\r\n        graph.fillColors = [\"#FF7575\", \"#FF9D9D\"];\r\n        graph" +
".cornerRadiusTop = 3;\r\n        chart.addGraph(graph);\r\n\r\n        chart.addTit" +
"le(\'");

            
            #line 232 "..\..\Areas\Reports\Views\Custom\_OperatorsAndTickets.cshtml"
               // Written inside a single-quoted JavaScript string, so an apostrophe in the
               // translation breaks the script.
               Write(Html.Raw(LocalResources.Reports._OperatorsAndTickets.The2ndLineSupport));

            
            #line default
            #line hidden
// The chart is written into chartdiv2, which LoadCharts emptied just before calling MakeChart2.
// LoadCharts, MakeChart1 and MakeChart2 are global function declarations, so on a page that also
// holds another partial declaring the same names, the one declared last is used.
WriteLiteral("\', 16, \'#3E576F\', 0, false);\r\n        // WRITE                  \r\n     " +
"   chart.write(\"chartdiv2\");\r\n    }\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
