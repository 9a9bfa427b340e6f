namespace ASP
{
    using RequestorWebMVC;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 3 "..\..\Views\Tickets\_TicketView_ChatSessionMessages.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView_ChatSessionMessages.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    using Microsoft.AspNet.Identity;
    using Trirand.Web.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.WebPages.Razor", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_ChatSessionMessages.cshtml")]
    public class _Page_Views_Tickets__TicketView_ChatSessionMessages_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<RequestorWebMVC.Models.ChatGuestMessage>>
    {
        public _Page_Views_Tickets__TicketView_ChatSessionMessages_cshtml()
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
            
            #line 2 "..\..\Views\Tickets\_TicketView_ChatSessionMessages.cshtml"
 foreach (var message in Model.ToList())
{
    
            
            #line default
            #line hidden
            
            #line 4 "..\..\Views\Tickets\_TicketView_ChatSessionMessages.cshtml"
 Write(Html.DisplayFor(m => message, "ChatMessage"));

            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\Tickets\_TicketView_ChatSessionMessages.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
