/*
 * Wraps one survey question in a form-group div that carries the question's id and type as data
 * attributes. It then renders the _ReloadSurveyItem partial for the same question inside that div.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Security;
using System.Web.WebPages;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;

namespace ASP {
    using RequestorWebMVC;
public class _Page_Areas_Admin_Views_Surveys__SurveyItem_cshtml : System.Web.Mvc.WebViewPage<Requestor.Domain.Model.Entities.SurveyQuestion> {
public _Page_Areas_Admin_Views_Surveys__SurveyItem_cshtml()  {
}
protected global_asax ApplicationInstance {
    get {
        return ((global_asax)(Context.ApplicationInstance));
    }
}
public override void Execute() {
WriteLiteral("<div");

WriteLiteral(" class=\"form-group survey-field\"");

WriteLiteral(" data-id=\"");

            
            #line 5 "..\..\Areas\Admin\Views\Surveys\_SurveyItem.cshtml"
                                       Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-fieldtype=\"");

            
            #line 5 "..\..\Areas\Admin\Views\Surveys\_SurveyItem.cshtml"
                                                                 // The enum is cast to int so the attribute holds its
                                                                 // numeric value rather than its name.
                                                                 Write((int)Model.Type);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n");

            
            #line 6 "..\..\Areas\Admin\Views\Surveys\_SurveyItem.cshtml"
// RenderPartial writes straight to the output, so it must run between the opening literal above
// and the closing div below, which places the partial's markup inside the wrapper.
Html.RenderPartial("_ReloadSurveyItem", Model);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n");

}
}
}
