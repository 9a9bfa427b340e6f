#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Requestor;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Model;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Repository;
    
    #line 1 "..\..\Areas\Admin\Views\Surveys\_GraphMatrixRadios.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Admin\Views\Surveys\_GraphMatrixRadios.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Routing;
    
    #line 3 "..\..\Areas\Admin\Views\Surveys\_GraphMatrixRadios.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "4.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/Surveys/_GraphMatrixRadios.cshtml")]
    public class _Page_Areas_Admin_Views_Surveys__GraphMatrixRadios_cshtml : System.Web.Mvc.WebViewPage<Requestor.Application.Interfaces.SurveyForEvaluation>
    {
#line hidden

        public _Page_Areas_Admin_Views_Surveys__GraphMatrixRadios_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(base.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("<div");

WriteAttribute("id", Tuple.Create(" id=\"", 67), Tuple.Create("\"", 97)
, Tuple.Create(Tuple.Create("", 72), Tuple.Create("chart", 72), true)
, Tuple.Create(Tuple.Create("", 77), Tuple.Create<System.Object, System.Int32>(Model.Question.Id
, 77), false)
);

WriteLiteral(" >\r\n\r\n</div>\r\n\r\n<script>\r\n    $(function () {\r\n        $(\'#chart");

            
            #line 12 "..\..\Areas\Admin\Views\Surveys\_GraphMatrixRadios.cshtml"
      Write(Model.Question.Id);

            
            #line default
            #line hidden
WriteLiteral("\').highcharts({\r\n            chart: {\r\n                type: \'bar\'\r\n            }," +
"\r\n            title: {\r\n                text: \'");

            
            #line 16 "..\..\Areas\Admin\Views\Surveys\_GraphMatrixRadios.cshtml"
                  Write(Html.Raw( HttpUtility.JavaScriptStringEncode(Model.Question.QuestionText)));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n            },\r\n            xAxis: {\r\n                categories: [");

            
            #line 19 "..\..\Areas\Admin\Views\Surveys\_GraphMatrixRadios.cshtml"
                       Write(Html.Raw( GetCategories(Model)));

            
            #line default
            #line hidden
WriteLiteral(@"]
            },
            yAxis: {
                min: 0,
                max: 100,
                title: {
                    text: ''
                },
                labels: {
                    formatter: function () {
                        return this.value + '%';
                    }
                }
            },
            legend: {
                reversed: true
            },
            tooltip: {
                enabled: false,
                valueSuffix: '%',
            },
            plotOptions: {
                series: {
                    stacking: 'normal',
                    dataLabels: {
                        enabled: true,
                        formatter: function () {
                            return this.y + '%';
                        }
                    }
                }
            },
            series: [");

            
            #line 52 "..\..\Areas\Admin\Views\Surveys\_GraphMatrixRadios.cshtml"
             Write(Html.Raw( GetSeries(Model)));

            
            #line default
            #line hidden
WriteLiteral(@"]
        });
    });
</script>

");

        }
        public string GetCategories(SurveyForEvaluation data)
        {
            string str = "";
            foreach (var qi in data.Question.QuestionItems.OrderBy(or => or.OwnAnswer).ThenBy(or => or.Index)){
                str += "\"" + HttpUtility.JavaScriptStringEncode(qi.Text) + "\",";
            }
            return str;
        }
        public string GetSeries(SurveyForEvaluation data)
        {
            string str = "";
            foreach (var qc in data.Question.QuestionItemColumns.OrderBy(or => or.Index).Reverse()) {
                str += "{ name: \"" + HttpUtility.JavaScriptStringEncode(qc.Text) + "\", data: [";
                foreach (var qi in data.Question.QuestionItems.OrderBy(or => or.OwnAnswer).ThenBy(or => or.Index)) {
                    var itemData = data.ItemDatas.FirstOrDefault(fr => fr.SurveyQuestionItemColumnId == qc.Id && fr.SurveyQuestionItemId == qi.Id);
                    var value = itemData == null ? 0 : itemData.Count;
                    str += (value / Convert.ToSingle(data.Count - data.UncompletedCount) * 100).ToString("f0") + ",";
                }
                str += "] },";
            }
            return str;
        }
    }
}
#pragma warning restore 1591
