/*
 * Renders the chart markup and Highcharts scripts for a report, choosing between two layouts from
 * the report's graph type. Bar, HorizontalBar, Column and Column3D reports produce one chart,
 * either over a timeline or with one category per ticket group. Any other graph type produces one
 * chart per aggregation column. Category labels come from reflection over each group's Key object:
 * CreateBarName2 calls AddName for each group, AddName hands the key's properties to KeyName2, and
 * KeyName2 joins the parts with joinStrings. The page builds JavaScript by writing strings raw
 * into a script block, and escapes only some values with JavaScriptStringEncode.
 */
namespace ASP
{
    using Microsoft.CSharp.RuntimeBinder;
    using Requestor.Application.Core;
    using Requestor.Domain.Model;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Model.Reports;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Statistics;
    using RequestorWebMVC.Utils;
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.WebPages;
    using System.Web.WebPages.Instrumentation;

    public partial class _Page_Areas_Reports_Views_Custom__GraphShow_cshtml : WebViewPage<ReportShowModel>
    {
        /// <summary>
        /// Reads the "Key" property of a grouping item, then labels that key object from its own
        /// public properties, so the label describes the grouping key and not the group's elements.
        /// </summary>
        private string AddName(object groupItem)
        {
            return this.KeyName2(groupItem.GetType().GetProperty("Key").GetValue(groupItem).GetType().GetProperties(), groupItem.GetType().GetProperty("Key").GetValue(groupItem));
        }

        /// <summary>
        /// Builds one label part per property of the key object, in the order GetProperties returns
        /// them, and concatenates the parts with joinStrings. Here groupItem is the key object, so
        /// sibling properties such as CustomerName are read from the key itself. Example: a key
        /// with ServiceId, ServiceName and an enum property gives the service name (or the "without
        /// service" text when it is null) and the localized enum text, for instance "Support,
        /// Open"; ServiceName adds nothing of its own.
        /// </summary>
        private string KeyName2(PropertyInfo[] infos, object groupItem)
        {
            string namesStr = "";
            foreach (PropertyInfo item in infos)
            {
                // An enum type's BaseType is System.Enum, so this branch catches plain enum-typed
                // key members and shows their localized text.
                if (item.PropertyType.BaseType.Name == "Enum")
                {
                    namesStr = joinStrings(namesStr, Requestor.Application.Core.Localization.Languages.GetText((System.Enum)item.GetValue(groupItem, null)));
                }//if
                else if (item.Name == "CustomerId")
                {
                    // The id value itself is never shown; its display name is read from the
                    // matching name property on the same key object, so the key must carry both
                    // properties or GetProperty returns null and the call throws.
                    object key = groupItem.GetType().GetProperty("CustomerName").GetValue(groupItem);
                    if (key != null)
                    {
                        namesStr = joinStrings(namesStr, key.ToString());
                    }//if
                    else
                    {
                        namesStr = joinStrings(namesStr, LocalResources.Reports._TableOfColumns.WithoutCustomer);
                    }//else    
                }//else if
                else if (item.Name == "ServiceId")
                {
                    object key = groupItem.GetType().GetProperty("ServiceName").GetValue(groupItem);
                    if (key != null)
                    {
                        namesStr = joinStrings(namesStr, key.ToString());
                    }//if
                    else
                    {
                        namesStr = joinStrings(namesStr, LocalResources.Reports._TableOfColumns.WithoutService);
                    }//else
                }//else if
                else if (item.Name == "SubmitterKey")
                {
                    // A null SubmitterFullName is converted to an empty label part.
                    string key = Convert.ToString(groupItem.GetType().GetProperty("SubmitterFullName").GetValue(groupItem));
                    namesStr = joinStrings(namesStr, key);
                }//else if
                else if (item.Name == "SolverKey")
                {
                    object key = groupItem.GetType().GetProperty("SolverFullName").GetValue(groupItem);
                    // A missing solver name falls back to the global "without operator" text, so
                    // grouped tickets without a solver still get a readable label.
                    namesStr = joinStrings(namesStr, key == null ? GlobalResources.Global.WithoutOperator : key.ToString());
                }//else if
                else if (item.Name == "Escalated2ndLineSupportKey")
                {
                    object key = groupItem.GetType().GetProperty("Escalated2ndLineSupportFullName").GetValue(groupItem);
                    // Same pattern as the solver branch, with a "without specialist" fallback when
                    // no second-line name is present.
                    namesStr = joinStrings(namesStr, key == null ? GlobalResources.Global.WithoutSpecialist : key.ToString());
                }//else if
                else if (item.Name == "SelectedCustomFormFieldItemId")
                {
                    object key = groupItem.GetType().GetProperty("SelectedCustomFormFieldItemTitle").GetValue(groupItem);
                    if (key != null)
                    {
                        namesStr = joinStrings(namesStr, key.ToString());
                    }//if
                    else
                    {
                        // An unselected custom field item is shown as the localized "not selected"
                        // text wrapped in "-- ... --".
                        namesStr = joinStrings(namesStr, "-- " + GlobalResources.Global.NotSelected + " --");
                    }//else
                }//else if
                else if (item.Name == "ServiceName" || item.Name == "CustomerName" || item.Name == "SubmitterFullName"
                    || item.Name == "SolverFullName" || item.Name == "Escalated2ndLineSupportFullName" || item.Name == "SelectedCustomFormFieldItemTitle")
                {
                    // Name properties are skipped because their text was already used by the
                    // matching id branch; without this they would appear twice in the label.
                    continue;
                }//else if
                else
                {
                    // Any other key member adds the literal "UNKNOWN", so a new grouping field
                    // shows up visibly until a branch for it is added.
                    namesStr = joinStrings(namesStr, "UNKNOWN");
                }//else
            }//foreach

            return namesStr;
        }


        /// <summary>
        /// Produces the body of a JavaScript array of quoted category names, one per ticket group,
        /// for example 'Alpha', 'Beta'. It walks the page's Model.TicketsGroupList. Each label is
        /// escaped for a single-quoted JS string before it is quoted.
        /// </summary>
        public string CreateBarName2(ReportShowModel model)
        {
            string bar = "";
            foreach (var i in Model.TicketsGroupList)
            {
                var name = "'" + HttpUtility.JavaScriptStringEncode(AddName(i)) + "'";
                if (!string.IsNullOrEmpty(name))
                {
                    bar = joinStrings(bar, name);
                }//if
            }//foreach

            return bar;
        }


        /// <summary>
        /// Appends with a ", " separator, except that an empty accumulator takes the new text
        /// as-is. Example: "" then "A" gives "A", then "B" gives "A, B". Because of this an empty
        /// first part (such as an empty submitter name) adds no leading comma, while an empty later
        /// part leaves a trailing ", ".
        /// </summary>
        private string joinStrings(string source, string addText)
        {
            if (string.IsNullOrEmpty(source))
            {
                source = addText;
            }//if
            else
            {
                source = String.Join(", ", new string[2] { source, addText });
            }//else
            return source;
        }
        public _Page_Areas_Reports_Views_Custom__GraphShow_cshtml()
        {
        }
        #line hidden

        /// <summary>
        /// Exposes the HTTP application object typed as global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page in order: a script that configures Highcharts on an element, followed by
        /// the div that element refers to.
        /// </summary>
        public override void Execute()
        {


            WriteLiteral("\r\n");




#line 2 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
            // Taken together the conditions select this branch for Bar, HorizontalBar, Column and
            // Column3D. The timeline clause only repeats the Column and Column3D cases already
            // covered, so Pie, Graf3D, Graf3DDonut and any other type go to the per-column branch.
            if (!(Model.Report.ReportGraphType != ReportGraphTypeEnum.Bar
                    && Model.Report.ReportGraphType != ReportGraphTypeEnum.HorizontalBar
                    && Model.Report.ReportGraphType != ReportGraphTypeEnum.Column
                    && !(Model.Report.ReportType == ReportTypeEnum.TicketTimelineNormal && (Model.Report.ReportGraphType == ReportGraphTypeEnum.Column || Model.Report.ReportGraphType == ReportGraphTypeEnum.Column3D)))
                || Model.Report.ReportGraphType == ReportGraphTypeEnum.Column3D)
            {

                WriteLiteral("    <script");

                WriteLiteral(" type=\"text/javascript\"");

                WriteLiteral(">\r\n    $(function () {\r\n        try\r\n        {\r\n            $(\'#graph\').high" +
"charts({\r\n                chart: {\r\n                    plotBackgroundColor:" +
" null,\r\n                    plotBorderWidth: 0,//null,\r\n");

                WriteLiteral("                    ");



#line 26 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                // Bar emits no chart type; HorizontalBar maps to Highcharts 'bar' and Column or
                // Column3D to 'column'. The 'pie' case cannot occur in this branch.
                Write(Html.Raw(Model.Report.ReportGraphType != ReportGraphTypeEnum.Bar ? "type: '" + (Model.Report.ReportGraphType == ReportGraphTypeEnum.Pie ? "pie" : (Model.Report.ReportGraphType == ReportGraphTypeEnum.HorizontalBar ? "bar" : "column")) + "'," : ""));

#line default
#line hidden

                WriteLiteral("\r\n");

                WriteLiteral("                    ");



#line 27 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                // 3D rendering is enabled only for Column3D, and the column depth set in
                // plotOptions below goes with it.
                Write( Html.Raw(Model.Report.ReportGraphType == ReportGraphTypeEnum.Column3D ? 
@"options3d: {
                enabled: true,
                alpha: 20,
                beta: 0,
                depth: 50,
                viewDistance: 25
            }," : ""));

#line default
#line hidden

                WriteLiteral(@"
                    plotShadow: false,
                },
                title: {
                    text: '");

#line 37 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                       // The report name sits inside a single-quoted JS string, so it is escaped
                       // to keep quotes or line breaks in the name from breaking the script.
                       Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model.Report.Name)));

#line default
#line hidden

                WriteLiteral(@"',
                },
                yAxis: {
                    min: 0,
                    minTickInterval: 1,
                    title: {
                        text: '',
                    }
                },
                xAxis: {
                    min: 0,
                    minTickInterval: 1,

");

                WriteLiteral("                    ");



#line 45 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                // Timeline reports use category axes whose definition comes from CreateBarName.
                // Labels turn vertical above 20 points and thin out above 30. Example: 40 points
                // give rotation -90 and step 8 (40 / 5), so every eighth label is drawn. Grouped
                // reports instead list the CreateBarName2 names as categories, rotated -90 only
                // for Column or Column3D with more than 20 groups.
                Write(Html.Raw(
                    Model.Report.ReportType == ReportTypeEnum.TicketTimelineNormal 
                    ? CreateBarName(Model) + 
@" type: 'category',labels: {
                " + (Model.TimeLine.Count() > 20 ? "rotation: -90," : "") + @"
                " + (Model.TimeLine.Count() > 30 ? "step:" + (Model.TimeLine.Count() / 5).ToString() + "," : "") + @"
                style: {
                    fontSize: '13px',
                    fontFamily: 'Verdana, sans-serif'
                }
            }, " 
                : " categories: [" + CreateBarName2(Model) + "], " + (((Model.Report.ReportGraphType == ReportGraphTypeEnum.Column || Model.Report.ReportGraphType == ReportGraphTypeEnum.Column3D) && Model.TicketsGroupList.Count > 20) ? "labels: {rotation: -90,}," : "")));

#line default
#line hidden

                WriteLiteral("\r\n\r\n                    title: {\r\n                        text: \'\',\r\n       " +
"             }\r\n                },\r\n                tooltip: {\r\n                },\r" +
"\n                plotOptions: {\r\n");

                WriteLiteral("                    ");



#line 54 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                Write(Html.Raw(Model.Report.ReportGraphType == ReportGraphTypeEnum.Column3D ?
@"column: {
                depth: 25
            }," : ""));

#line default
#line hidden

                WriteLiteral("\r\n                },\r\n                series: [\r\n");

                WriteLiteral("                     ");



#line 57 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                // The series objects come from CreateDataForGraph and are inserted raw between the
                // square brackets.
                Write(Html.Raw(CreateDataForGraph(Model)));

#line default
#line hidden

                // If Highcharts throws while building the chart, the catch shows a fixed alert
                // message instead of leaving the script to fail.
                WriteLiteral(@"
                ]
            });
        }
        catch(err)
        {
            alert(""Report obsahuje příliš mnoho položek pro zobrazení do grafu."");
        }
});
    </script>
");

                WriteLiteral("    <div");

                WriteLiteral(" id=\"graph\"");

                WriteLiteral(" ");



#line 73 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                     // A horizontal bar chart grows with the number of groups: 30 px per group
                     // plus 200 px, so 10 groups give 500 px, timeline reports too. All other
                     // types use a fixed 400 px.
                     Write(Html.Raw(Model.Report.ReportGraphType == ReportGraphTypeEnum.HorizontalBar ?
                       "style='min-width: 310px;height:" + (this.Model.TicketsGroupList.Count * 30 + 200).ToString() + "px; margin: 0 auto'" : "style='min-width: 310px;height:400px; margin: 0 auto'"));

#line default
#line hidden

                WriteLiteral("></div>\r\n");



#line 74 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
            }//if
            else
            {
                // A 1-based counter gives each aggregation column its own element: the script for
                // the first column targets #graph1 and writes into the div with id graph1, and so
                // on, so several charts can share the page.
                int f = 0;
                foreach (ReportColumn col in Model.ReportColumnsOnlyAggregationFunction)
                {
                    f++;

                    WriteLiteral("        <script");

                    WriteLiteral(" type=\"text/javascript\"");

                    WriteLiteral(">\r\n            $(function () {\r\n                $(\'");



#line 79 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                    Write(Html.Raw("#graph" + f.ToString()));

#line default
#line hidden

                    WriteLiteral("\').highcharts({\r\n                    chart: {\r\n                        pl" +
"otBackgroundColor: null,\r\n                        plotBorderWidth: 1,//null,\r\n");

                    WriteLiteral("                        ");



#line 84 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                    // Pie, Graf3D and Graf3DDonut render as 'pie', Bar emits no type, and every
                    // other type renders as horizontal 'bar'.
                    Write(Html.Raw(Model.Report.ReportGraphType != ReportGraphTypeEnum.Bar ? "type: '" + ((Model.Report.ReportGraphType == ReportGraphTypeEnum.Pie || Model.Report.ReportGraphType == ReportGraphTypeEnum.Graf3D || Model.Report.ReportGraphType == ReportGraphTypeEnum.Graf3DDonut) ? "pie" : "bar") + "'," : ""));

#line default
#line hidden

                    WriteLiteral("\r\n");

                    WriteLiteral("                        ");



#line 85 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                    // Both 3D pie variants tilt the chart 45 degrees; the donut differs only by
                    // the innerSize set in plotOptions below.
                    Write(Html.Raw(Model.Report.ReportGraphType == ReportGraphTypeEnum.Graf3D || Model.Report.ReportGraphType == ReportGraphTypeEnum.Graf3DDonut ?
@"options3d: {
                            enabled: true,
                            alpha: 45,
                            beta: 0
                        }," : ""));

#line default
#line hidden

                    WriteLiteral(@"
                        plotShadow: false
                    },
                    title: {
                        text: '");

#line 92 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                           // The chart title is the localized name of this column's field type,
                           // cast to Enum for the lookup.
                           Write(Html.Raw(Requestor.Application.Core.Localization.Languages.GetText((System.Enum)col.ColumnFieldType)));

#line default
#line hidden

                    WriteLiteral(@"'
                    },
                tooltip: {
                },
                plotOptions: {
");

                    WriteLiteral("                    ");



#line 97 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                    // For 3D pies, slices can be selected and are labelled with point names.
                    // innerSize 100 turns the pie into a donut only for Graf3DDonut.
                    Write(Html.Raw(Model.Report.ReportGraphType == ReportGraphTypeEnum.Graf3D || Model.Report.ReportGraphType == ReportGraphTypeEnum.Graf3DDonut ?
@"pie: {
                        allowPointSelect: true,
                        cursor: 'pointer',
                        " + (Model.Report.ReportGraphType == ReportGraphTypeEnum.Graf3DDonut ? "innerSize: 100," : "") + @"
                        depth: 35,
                        dataLabels: {
                            enabled: true,
                            format: '{point.name}'
                        }
                    }" : ""));

#line default
#line hidden

                    WriteLiteral("\r\n                },\r\n                series: [\r\n");

                    WriteLiteral("                     ");



#line 109 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                    // The series for this chart is built per column by CreateDataForGraphPie, so
                    // each chart plots a single aggregation.
                    Write(Html.Raw(CreateDataForGraphPie(Model, col)));

#line default
#line hidden

                    WriteLiteral("\r\n                ]\r\n            });\r\n        });\r\n        </sc" +
"ript>\r\n");

                    WriteLiteral("        <div");

                    // The div id is built from the same counter as the script selector above, so
                    // the two must stay in step.
                    WriteAttribute("id", Tuple.Create(" id='", 6404), Tuple.Create("'", 6442)
                    
                    #line 115 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
, Tuple.Create(Tuple.Create("", 6409), Tuple.Create<System.Object, System.Int32>(Html.Raw("graph" + f.ToString())
                    
                    #line default
                    #line hidden
, 6409), false)
);

                    // Per-column charts use a fixed 400 px height whatever the number of groups.
                    WriteLiteral(" style=\"min-width: 310px;height:400px; margin: 0 auto\"");

                    WriteLiteral("></div>\r\n");



#line 116 "..\..\..\..\Areas\Reports\Views\Custom\_GraphShow.cshtml"
                }
            }

#line default
#line hidden

            WriteLiteral("\r\n\r\n");


        }
    }
}
