#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line 2 "..\..\Views\Tickets\_NewTicketCall.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_NewTicketCall.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_NewTicketCall.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_NewTicketCall.cshtml"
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
    
    #line 6 "..\..\Views\Tickets\_NewTicketCall.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Tickets\_NewTicketCall.cshtml"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_NewTicketCall.cshtml")]
    public class _Page_Views_Tickets__NewTicketCall_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.NewTicketCallModel>
    {
        public _Page_Views_Tickets__NewTicketCall_cshtml()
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
            this.WriteLiteral("<input");

            this.WriteLiteral(" name=\"CallSessionId\"");

            this.WriteLiteral(" type=\"hidden\"");

            this.WriteAttribute("value", Tuple.Create(" value=\"", 93), Tuple.Create("\"", 128)
, Tuple.Create(Tuple.Create("", 101), Tuple.Create<System.Object, System.Int32>(Model.CallSession.UniqueId
, 101), false)
);

            this.WriteLiteral(" />\r\n\r\n<section");

            this.WriteLiteral(" class=\"new-ticket-box\"");

            this.WriteLiteral(">\r\n    <div>\r\n        <div");

            this.WriteLiteral(" class=\"inline margin-right\"");

            this.WriteLiteral(">\r\n            <i");

            this.WriteLiteral(" class=\"fa fa-comments-o fa-fw\"");

            this.WriteLiteral(" aria-hidden=\"true\"");

            this.WriteLiteral("></i> Vazba mezi požadavkem a <a");

            this.WriteAttribute("href", Tuple.Create(" href=\"", 320), Tuple.Create("\"", 402)
, Tuple.Create(Tuple.Create("", 327), Tuple.Create<System.Object, System.Int32>(Url.Action("CallSession", "Call", new { ID = Model.CallSession.UniqueId })
, 327), false)
);

            this.WriteLiteral(">hovorem</a>.\r\n        </div>\r\n    </div>\r\n</section>\r\n");

        }
    }
}
#pragma warning restore 1591
