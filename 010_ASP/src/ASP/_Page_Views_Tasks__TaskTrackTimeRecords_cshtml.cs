#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.WebPages;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 1 "..\..\Views\_ViewStart.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    using Requestor.Application.Core.Utils;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebPages.Razor", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tasks/_TaskTrackTimeRecords.cshtml")]
    public partial class _Page_Views_Tasks__TaskTrackTimeRecords_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<RequestorWebMVC.Models.TaskTrackTimeRecordModel>>
    {
        public _Page_Views_Tasks__TaskTrackTimeRecords_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");
            
            #line 4 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
     if (Model != null && Model.Count > 0)
    {
        for (int i = 0; i < Model.Count; i++)
        {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"track-time\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"track-time-row value\"");

WriteLiteral(" data-id=\"");

            
            #line 8 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                    Write(Model[i].Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"track-time-duration margin-top-small\"");

WriteLiteral(" data-duration=\"");

            
            #line 9 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                                                                  Write(Model[i].DurationInSecond);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-durationstring=\"");

            
            #line 9 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                                                                                                  Write(StringUtils.TimeSpan2Text(Model[i].DurationTimeSpan, false));

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 10 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
               Write(Html.Raw(StringUtils.TimeSpan2Html(Model[i].DurationTimeSpan, false)));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"track-time-description text-with-hiding-buttons\"");

WriteLiteral(" data-description=\"");

            
            #line 12 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                                                                                              Write(Model[i].Description);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <span");

WriteAttribute("title", Tuple.Create(" title=\"", 744), Tuple.Create("\"", 773)
, Tuple.Create(Tuple.Create("", 752), Tuple.Create<System.Object, System.Int32>(Model[i].Description, 752), false)
);

WriteLiteral(">");

            
            #line 13 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                                Write(StringUtils.TruncateAtWord(Model[i].Description, 256));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" onclick=\"EditTaskTrackTimeRecord(this);\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-pencil-square-o\"");

WriteLiteral("></i></button>\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" onclick=\"DeleteTaskTrackTimeRecord(this);\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-minus\"");

WriteLiteral("></i></button>\r\n                </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"track-time-row edit hidden\"");

WriteLiteral(" data-id=\"");

            
            #line 19 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                 Write(Model[i].Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"track-time-duration\"");

WriteLiteral(" data-duration=\"");

            
            #line 20 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                                                   Write(Model[i].DurationInSecond);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control\"");

WriteAttribute("value", Tuple.Create("  value=\"", 1446), Tuple.Create("\"", 1508)
, Tuple.Create(Tuple.Create("", 1455), Tuple.Create<System.Object, System.Int32>(StringUtils.TimeSpan2Text(Model[i].DurationTimeSpan, false), 1455), false)
);

WriteLiteral(" />\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"track-time-description text-with-hiding-buttons\"");

WriteLiteral(" data-description=\"");

            
            #line 23 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                                                                                                              Write(Model[i].Description);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" style=\"display:inline-block;width:auto;\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1758), Tuple.Create("\"", 1787)
, Tuple.Create(Tuple.Create("", 1766), Tuple.Create<System.Object, System.Int32>(Model[i].Description, 1766), false)
);

WriteLiteral(" />\r\n\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" onclick=\"SaveEditTaskTrackTimeRecord(this);\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-pencil-square-o\"");

WriteLiteral("></i></button>\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" onclick=\"CloseEditTaskTrackTimeRecord(this);\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-minus\"");

WriteLiteral("></i></button>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");

            
            #line 31 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
        }
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<table");

WriteLiteral(" class=\"table-layout\"");

WriteLiteral(" style=\"width: 100%;\"");

WriteLiteral(">\r\n    <tr>\r\n        <td");

WriteLiteral(" style=\"width:130px;\"");

WriteLiteral("><input");

WriteLiteral(" id=\"tbTaskTrackTimeRecordDuration\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" placeholder=\"(1h 30m / 1:30)\"");

WriteLiteral(" /></td>\r\n        <td><input");

WriteLiteral(" id=\"tbTaskTrackTimeRecordDescription\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" style=\"width: 100%; min-width: 200px;\"");

WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 2544), Tuple.Create("\"", 2617)
, Tuple.Create(Tuple.Create("", 2558), Tuple.Create<System.Object, System.Int32>(LocalResources.Tasks._TaskTrackTimeRecords.WorkDescription, 2558), false)
);

WriteLiteral(" /></td>\r\n        <td>\r\n            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"aAddTaskTrackTimeRecord\"");

WriteLiteral(" class=\"btn btn-secondary btn-sm add-button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-plus\"");

WriteLiteral("></i></button>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td");

WriteLiteral(" colspan=\"3\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" id=\"trackTaskTimeRecordDurationRequired\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 61 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
           Write(ModelResources.TicketModels.TrackTimeRecordDurationRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" id=\"trackTaskTimeRecordDurationCorrectFormat\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 64 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
           Write(ModelResources.TicketModels.TrackTimeRecordDurationCorrectFormat);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <div");

WriteLiteral(" id=\"trackTaskTimeRecordDescriptionRequired\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 67 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
           Write(ModelResources.TicketModels.TrackTimeRecordDescriptionRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </td>\r\n    </tr>\r\n</table>\r\n\r\n<script>\r\n    $(document).ready(function () { \r\n        $(\"#TaskDetailHourCount\").text(\"(");

            
            #line 74 "..\..\Views\Tasks\_TaskTrackTimeRecords.cshtml"
                                          Write(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds((Model ?? new List<TaskTrackTimeRecordModel>()).Sum(sm=>sm.DurationInSecond)), true));

            
            #line default
            #line hidden
WriteLiteral(")\");\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591
