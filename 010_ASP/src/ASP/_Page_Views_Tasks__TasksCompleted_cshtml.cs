/*
 * Renders the completed-tasks panel for a TasksModel: a wrapper div holding an Ajax form that
 * posts to LoadTasksCompleted and replaces the wrapper's contents with the response. The form
 * posts the category id and source type as hidden fields, along with an include-completed checkbox
 * labelled with the model's count. The task table partial renders only when that flag is set, and
 * a trailing script calls initDraggable once the document is ready.
 */
#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using MvcSiteMapProvider.Web.Html;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    
    #line 1 "..\..\Views\Tasks\_TasksCompleted.cshtml"
    using TasksDto = RequestorWebMVC.Models.TasksModel;
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "3.0.0.0")]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tasks/_TasksCompleted.cshtml")]
    public class _Page_Views_Tasks__TasksCompleted_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TasksModel>
    {
        public _Page_Views_Tasks__TasksCompleted_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                // The cast throws InvalidCastException if the running application object is not a
                // global_asax.
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("<div");

WriteLiteral(" id=\"tasksCompletedFormDiv\"");

WriteLiteral(">\r\n");

            
            #line 9 "..\..\Views\Tasks\_TasksCompleted.cshtml"
  
    // UpdateTargetId names the wrapper div written above, and with Replace mode the response
    // overwrites everything inside it, this form included; the four callbacks name script
    // functions invoked at each stage of the request.
    var ajaxOptions = new AjaxOptions()
    {
        UpdateTargetId = "tasksCompletedFormDiv",
        HttpMethod = "Post",
        InsertionMode = InsertionMode.Replace,
        OnBegin = "OnAjaxBegin",
        OnComplete = "OnAjaxComplete",
        OnSuccess = "OnAjaxSuccess",
        OnFailure = "OnAjaxFailure",
    };

            
            #line default
            #line hidden
            
            #line 21 "..\..\Views\Tasks\_TasksCompleted.cshtml"
 // Disposing the form at the end of the using block writes the closing form tag after the table
 // partial, so the table sits inside the form.
 using (Ajax.BeginForm("LoadTasksCompleted", null, ajaxOptions, new { id = "tasksCompletedForm" }))
{

            
            #line default
            #line hidden
            
            #line 22 "..\..\Views\Tasks\_TasksCompleted.cshtml"
      // These hidden fields return CategoryId and SourceType with every post so the reload keeps
      // the same filter; the explicit ids replace the ones the helper would derive from the
      // property names.
      Write(Html.HiddenFor(m => m.CategoryId, new { id = "CompletedCategoryId" }));

            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\Tasks\_TasksCompleted.cshtml"
      Write(Html.HiddenFor(m => m.SourceType, new { id = "CompletedSourceType" }));

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n            ");
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 26 "..\..\Views\Tasks\_TasksCompleted.cshtml"
       // CheckBoxFor also emits a hidden false input, so an unchecked box still posts
       // IncludeCompleted as false.
       Write(Html.CheckBoxFor(m => m.IncludeCompleted, new { id = "cbIncludeCompleted" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 27 "..\..\Views\Tasks\_TasksCompleted.cshtml"
       // The for attribute points at the overridden checkbox id, so clicking the label toggles the
       // box.
       Write(Html.LabelFor(m => m.IncludeCompleted, new { @for = "cbIncludeCompleted" }));

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"knwoldge-base-article-count\"");

WriteLiteral("> (");

            
            #line 27 "..\..\Views\Tasks\_TasksCompleted.cshtml"
                                                                                                                  // The count is written whether or not the table
                                                                                                                  // below is shown.
                                                                                                                  Write(Model.Count);

            
            #line default
            #line hidden
WriteLiteral(")</span>\r\n        </div>\r\n");

            
            #line 29 "..\..\Views\Tasks\_TasksCompleted.cshtml"
        // When the flag is false, only the checkbox and count render inside the form.
        if (Model.IncludeCompleted)
        {
            
            #line default
            #line hidden
            
            #line 30 "..\..\Views\Tasks\_TasksCompleted.cshtml"
       Html.RenderPartial("_TasksTable", Model); 
            
            #line default
            #line hidden
            
            #line 30 "..\..\Views\Tasks\_TasksCompleted.cshtml"
                                               
        }
    
            
            #line default
            #line hidden
            
            #line 31 "..\..\Views\Tasks\_TasksCompleted.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n<script>\r\n    $(document).ready(function () {\r\n        initDraggable();\r");

WriteLiteral("\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591
