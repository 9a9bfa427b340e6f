/*
 * Renders a product-selection table fragment for a new-ticket form, but only when the model's
 * ShowProduct flag is true; otherwise it writes nothing. When shown, it writes a header cell with
 * the Products text from _NewTicketBaseSubject, then a cell spanning two columns that holds the
 * markup from ProductItemsAjaxSelect2ForUserId for the model's selected items and submitter key.
 */
namespace ASP {
    #line 21 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
    using LocalResources.Tickets;
    
    #line default
    #line hidden
    
    #line 25 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 26 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 27 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    
    using System;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.WebPages;
    
    public class _Page_Views_Tickets__NewTicketProductItem_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.NewTicketProductItemModel> {
        public _Page_Views_Tickets__NewTicketProductItem_cshtml() {
        }
        /// <summary>
        /// The cast throws if the running application object is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {

            
            #line 29 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
  
    // ShowProduct alone decides whether any markup is written.
    bool editMode = Model.ShowProduct;


            
            #line default
            #line hidden

            
            #line 33 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
   // When false, Execute writes no output at all.
   if (editMode)
   {
    
            
            #line default
            #line hidden
WriteLiteral("    <th>");

            
            #line 35 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
    Write(_NewTicketBaseSubject.Products);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("    <td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 37 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
   // Passes the field name "ProductItemIds", the current selections, an empty anonymous object for
   // extra HTML attributes, and Model.SubmitterKey.
   Write(Html.ProductItemsAjaxSelect2ForUserId("ProductItemIds", Model.SelectedProductItems, new { }, Model.SubmitterKey));

            
            #line default
            #line hidden
// Closes the data cell opened above, so the row fragment stays balanced.
WriteLiteral("\r\n    </td>\r\n");

            
            #line 39 "..\..\Views\Tickets\_NewTicketProductItem.cshtml"
  }  
}

#line default
#line hidden
    }
}
