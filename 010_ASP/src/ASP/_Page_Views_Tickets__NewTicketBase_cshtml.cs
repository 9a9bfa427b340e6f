#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line 2 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_NewTicketBase.cshtml"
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
    
    #line 8 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    using Requestor;
    
    #line default
    #line hidden
    using Requestor.Domain.Model.Entities;
    
    #line 6 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;
    
    #line 7 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_NewTicketBase.cshtml")]
    public class _Page_Views_Tickets__NewTicketBase_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.NewTicketModel>
    {
        public string SystemFieldName2PartialViewName(string systemFieldName)
        {

#line 123 "..\..\Views\Tickets\_NewTicketBase.cshtml"
 switch (systemFieldName)
{
       case "SUBJECT":
           return "_NewTicketBaseSubject";
 
       case "MESSAGE":
           return "_NewTicketBaseMessage";
}

return "SystemFieldName2PartialViewName ERROR";



#line default
#line hidden
}
        public _Page_Views_Tickets__NewTicketBase_cshtml()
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
            this.WriteLiteral("\r\n");

            
            #line 124 "..\..\Views\Tickets\_NewTicketBase.cshtml"
 

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            
            #line 127 "..\..\Views\Tickets\_NewTicketBase.cshtml"
   Write(Html.HiddenFor(m => m.TicketType));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            
            #line 132 "..\..\Views\Tickets\_NewTicketBase.cshtml"
Write(Html.Partial("_NewTicketBaseSubject"));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n<div");

            this.WriteLiteral(" id=\"customFormBefore\"");

            this.WriteLiteral("></div>\r\n");

            
            #line 135 "..\..\Views\Tickets\_NewTicketBase.cshtml"
Write(Html.Partial("_NewTicketBaseMessage"));

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n<div");

            this.WriteLiteral(" id=\"customFormAfter\"");

            this.WriteLiteral("></div>\r\n");

            
            #line 137 "..\..\Views\Tickets\_NewTicketBase.cshtml"


            
            #line default
            #line hidden
            this.WriteLiteral("\r\n\r\n");

            
            #line 139 "..\..\Views\Tickets\_NewTicketBase.cshtml"
             
    if (Model.CustomFields_Above.Count > 0)
    {

            
            #line default
            #line hidden
            
            #line 141 "..\..\Views\Tickets\_NewTicketBase.cshtml"
   Write(Html.EditorFor(m => m.CustomFields_Above));

            
            #line default
            #line hidden
            
            #line 142 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    }

    if (Model.CustomFields_Between.Count > 0)
    {

            
            #line default
            #line hidden
            
            #line 145 "..\..\Views\Tickets\_NewTicketBase.cshtml"
   Write(Html.EditorFor(m => m.CustomFields_Between));

            
            #line default
            #line hidden
            
            #line 146 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    }

    if (Model.CustomFields_Below.Count > 0)
    {

            
            #line default
            #line hidden
            
            #line 149 "..\..\Views\Tickets\_NewTicketBase.cshtml"
   Write(Html.EditorFor(m => m.CustomFields_Below));

            
            #line default
            #line hidden
            
            #line 150 "..\..\Views\Tickets\_NewTicketBase.cshtml"
    }

            
            #line default
            #line hidden
            
            #line 151 "..\..\Views\Tickets\_NewTicketBase.cshtml"
 
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
