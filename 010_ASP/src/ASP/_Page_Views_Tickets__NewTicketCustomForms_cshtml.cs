/*
 * Renders a list of custom form ticket data models through MVC's editor templates. A null or empty
 * list gets no editor markup and only a trailing line break.
 */
#pragma warning disable 1591

namespace ASP {
    using RequestorWebMVC.Models;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    
    public class _Page_Views_Tickets__NewTicketCustomForms_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<RequestorWebMVC.Models.CustomFormTicketDataModel>> {
        public _Page_Views_Tickets__NewTicketCustomForms_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            
            #line 1 "..\..\Views\Tickets\_NewTicketCustomForms.cshtml"
  
    // The null check comes before Count, so a missing model never throws here. For both null and
    // empty lists only the "\r\n" written at the end is output.
    if (Model != null && Model.Count > 0)
    {

            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\Tickets\_NewTicketCustomForms.cshtml"
// The whole List goes to EditorFor at once. Unless a template exists for the list type, MVC's
// default collection template renders each element with index-prefixed field names such as
// "[0].Field", which model binding uses to rebuild the list.
Write(Html.EditorFor(m => m));

            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\Tickets\_NewTicketCustomForms.cshtml"
                      
    }

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
