/*
 * Renders a star-rating question as a one-bar chart. It writes a 200px div whose id carries the
 * question id, then a script that finds that div and builds a Highcharts bar chart on it. The
 * chart title is the question text, and the value axis runs from zero to the question's star
 * scale. The single series is the average star value that GetSeries computes from the evaluation
 * data.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Infrastructure;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.WebPages;
using Requestor.Application.Core;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;

namespace ASP {
    using RequestorWebMVC;
public class _Page_Areas_Admin_Views_Surveys__GraphStars_cshtml : System.Web.Mvc.WebViewPage<Requestor.Application.Interfaces.SurveyForEvaluation> {
    /// <summary>
    /// Builds the series array body as a JavaScript literal. It multiplies each entry's star value
    /// by its count, sums these over entries that have a star value, and divides by the completed
    /// surveys (Count minus UncompletedCount). Example: 5 stars ×2 and 3 stars ×1 give 13; with
    /// Count 4 and UncompletedCount 1 this is 13/3, written as 4.33.
    /// </summary>
    public string GetSeries(SurveyForEvaluation data)
    {
        var series = "";

        var sum = data.NumberOfStars.Where(wh => wh.NumberOfStars.HasValue).Sum(sm => (sm.NumberOfStars ?? ((int?)null)) * sm.Count);

        // Invariant culture keeps the decimal separator a dot, so the number stays a valid
        // JavaScript literal whatever the server culture is.
        series += "{ name: \"Průměr\", data: [" + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", ((float?)sum) / System.Convert.ToSingle(data.Count - data.UncompletedCount)) + "] },";

        return series;
    }
public _Page_Areas_Admin_Views_Surveys__GraphStars_cshtml()  {
}
protected global_asax ApplicationInstance {
    get {
        return ((global_asax)(Context.ApplicationInstance));
    }
}
public override void Execute() {
WriteLiteral("<div");

WriteAttribute("id", Tuple.Create(" id=\"", 67), Tuple.Create("\"", 97)
    
    #line 22 "..\..\Areas\Admin\Views\Surveys\_GraphStars.cshtml"
, Tuple.Create(Tuple.Create("", 72), Tuple.Create("chart", 72), true)
, Tuple.Create(Tuple.Create("", 77), Tuple.Create<System.Object, System.Int32>(Model.Question.Id
    
    #line default
    #line hidden
, 77), false)
);

WriteLiteral(" style=\"height:200px\"");

WriteLiteral(">\r\n\r\n</div>\r\n\r\n<script>\r\n    $(function () {\r\n        $(\'#chart");

            
            #line 29 "..\..\Areas\Admin\Views\Surveys\_GraphStars.cshtml"
            Write(Model.Question.Id);

            
            #line default
            #line hidden
WriteLiteral("\').highcharts({\r\n            chart: {\r\n                type: \'bar\',\r\n            " +
"},\r\n            title: {\r\n                text: \'");

            
            #line 33 "..\..\Areas\Admin\Views\Surveys\_GraphStars.cshtml"
                  // JavaScriptStringEncode escapes quotes for the single-quoted literal, and
                  // Html.Raw stops the escaped text from being HTML-encoded a second time.
                  Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model.Question.QuestionText)));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n            },\r\n            xAxis: {\r\n                categories: [\' \']\r\n      " +
"      },\r\n            yAxis: {\r\n                min: 0,\r\n                max: ");

            
            #line 40 "..\..\Areas\Admin\Views\Surveys\_GraphStars.cshtml"
                 // .Value throws when the question has no star count, so this view needs it to be
                 // set.
                 Write(Model.Question.NumberOfStars.Value);

            
            #line default
            #line hidden
WriteLiteral(@",
                title: {
                    text: ''
                },
            },
            legend: {
                reversed: true
            },
            tooltip: {
                enabled: false,
            },
            series: [");

            
            #line 52 "..\..\Areas\Admin\Views\Surveys\_GraphStars.cshtml"
      // Html.Raw keeps the quotes in the series literal unencoded, so the script receives a valid
      // object.
      Write(Html.Raw(GetSeries(Model)));

            
            #line default
            #line hidden
WriteLiteral("]\r\n        });\r\n    });\r\n</script>\r\n\r\n");

}
}
}
