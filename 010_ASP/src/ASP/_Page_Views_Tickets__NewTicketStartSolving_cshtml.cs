#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line 2 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 9 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    using Requestor;
    
    #line default
    #line hidden
    using Requestor.Domain.Model.Entities;
    
    #line 6 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_NewTicketStartSolving.cshtml")]
    public class _Page_Views_Tickets__NewTicketStartSolving_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.NewTicketModel>
    {
        public _Page_Views_Tickets__NewTicketStartSolving_cshtml()
        {
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            this.WriteLiteral("<tr");

            this.WriteLiteral(" id=\"new-ticket-start-solving\"");

            this.WriteLiteral(">\r\n\t<th");

            this.WriteLiteral(" class=\"vertical-top-with-input\"");

            this.WriteLiteral(">");

            
            #line 23 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
Write(LocalResources.Tickets._NewTicketStartSolving.StartSolving);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n\r\n\t<td>\r\n");

            this.WriteLiteral("        ");

            
            #line 26 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
   Write(Html.TextBoxFor(m => m.StartSolvingDate, "{0:d}", new { id = "tbStartSolvingDate", @class = "datepicker"}));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            this.WriteLiteral("        ");

            
            #line 27 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
   Write(Html.TextBoxFor(m => m.StartSolvingTime, "{0:HH:mm}", new { id = "tbStartSolvingTime", @class = "timepicker"}));

            
            #line default
            #line hidden
            this.WriteLiteral("  \r\n        <div");

            this.WriteLiteral(" class=\"valid-error\"");

            this.WriteLiteral(">\r\n");

            this.WriteLiteral("            ");

            
            #line 29 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
       Write(Html.ValidationMessageFor(m => m.StartSolvingDate));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            this.WriteLiteral("            ");

            
            #line 30 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
       Write(Html.ValidationMessageFor(m => m.StartSolvingTime));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        </div>\r\n        <div");

            this.WriteLiteral(" id=\"errorStartSolving\"");

            this.WriteLiteral(" class=\"valid-error hidden\"");

            this.WriteLiteral(">");

            
            #line 32 "..\..\Views\Tickets\_NewTicketStartSolving.cshtml"
                                                                                      Write(LocalResources.Tickets._NewTicketStartSolving.StartSolvingDateTimeCannotBeLessThanCreationDateTime);

            
            #line default
            #line hidden
            this.WriteLiteral("</div>\r\n\t</td>\r\n\r\n    <td>\r\n    </td>\r\n</tr>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
