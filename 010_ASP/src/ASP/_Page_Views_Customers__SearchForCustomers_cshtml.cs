/*
 * Renders one page of customer search results as a fragment. It writes a summary of the total hit
 * count and the search time, the customers on the current page as links to their edit pages, and a
 * pager. The pager does no navigation itself: every active link calls the client function
 * customersChangePage with a zero-based page index, while the numbers shown to the user are
 * one-based. When the page holds no customers, only the summary and a not-found message containing
 * the search text are written, with no pager.
 */
namespace ASP
{
    using LocalResources;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;

    /// <summary>
    /// The model supplies TotalItems, Duration, Customers, PageIndex, TotalPages and SearchText.
    /// Customers must not be null, because Any() is called on it.
    /// </summary>
    public class _Page_Views_Customers__SearchForCustomers_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.SearchForCustomersPartialModel>
    {
        public _Page_Views_Customers__SearchForCustomers_cshtml()
        {
        }
        /// <summary>
        /// Returns the running application as global_asax; the cast throws if the application
        /// instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// The pager checks assume PageIndex is zero-based and TotalPages counts every page of
        /// results.
        /// </summary>
        public override void Execute()
        {





WriteLiteral("\r\n<div");

WriteLiteral(" class=\"search-customers-statistics\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 4 "..\..\Views\Customers\_SearchForCustomers.cshtml"
Write(LocalResources.Customer._SearchForCustomers.NumberOfResults);

            
            #line default
            #line hidden
WriteLiteral(": ");

            
            #line 4 "..\..\Views\Customers\_SearchForCustomers.cshtml"
                                                                 // TotalItems is the overall hit count, not the
                                                                 // number of customers shown on this page.
                                                                 Write(Model.TotalItems);

            
            #line default
            #line hidden
WriteLiteral(" \r\n    <span>(");

            
            #line 5 "..\..\Views\Customers\_SearchForCustomers.cshtml"
      // The duration is shown in seconds, rounded to two places under the current culture. A
      // Duration of 1.5 s prints as 1.50, and 0.004 s as 0.00.
      Write(string.Format("{0:0.00} {1}", Model.Duration.TotalSeconds, LocalResources.Customer._SearchForCustomers.Seconds));

            
            #line default
            #line hidden
WriteLiteral(")</span>\r\n</div>\r\n\r\n\r\n");

            
            #line 8 "..\..\Views\Customers\_SearchForCustomers.cshtml"
 // Checks whether this page has any customers; an empty page skips both the list and the pager.
 if (Model.Customers.Any())
{

            
            #line default
            #line hidden
WriteLiteral("    <div>\r\n");

            
            #line 10 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        foreach (var Customer in Model.Customers)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"search-customers-customer\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"search-customers-customer-name\"");

WriteLiteral(">\r\n                    <h3>");

            
            #line 13 "..\..\Views\Customers\_SearchForCustomers.cshtml"
                   // The area is set to empty so the link targets the root Customers controller
                   // even when this fragment is rendered inside an area. The route value is named
                   // customerId, not id.
                   Write(Html.ActionLink(Customer.Name, "Edit", new { customerId = Customer.CustomerId, area = "", controller = "Customers" }, new { @class = "check-highlight" }));

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n                </div>\r\n            </div>\r\n");

            
            #line 16 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"pager\"");

WriteLiteral(">\r\n");

            
            #line 18 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        // The previous arrow is live only after the first page; for example, PageIndex 2 produces
        // customersChangePage(1).
        if (Model.PageIndex > 0)
        {

            
            #line default
            #line hidden
WriteLiteral("            <a");

// Pieces flagged true are written verbatim and the value flagged false is encoded, giving an href
// such as javascript:customersChangePage(1);.
WriteAttribute("href", Tuple.Create(" href=\"", 890), Tuple.Create("\"", 952)
            
            #line 20 "..\..\Views\Customers\_SearchForCustomers.cshtml"
, Tuple.Create(Tuple.Create("", 897), Tuple.Create("javascript:customersChangePage(", 897), true)
            
            #line 20 "..\..\Views\Customers\_SearchForCustomers.cshtml"
, Tuple.Create(Tuple.Create("", 928), Tuple.Create<System.Object, System.Int32>(Model.PageIndex - 1
            
            #line default
            #line hidden
, 928), false)
, Tuple.Create(Tuple.Create("", 950), Tuple.Create(");", 950), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-chevron-left margin-right\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n");

            
            #line 21 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("            <a");

// The disabled attribute does not stop an anchor from being clicked, so it is the void(0) href
// that makes a click do nothing.
WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" disabled><i");

WriteLiteral(" class=\"fa fa-chevron-left margin-right\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n");

            
            #line 23 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 25 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        // Writes one entry per page. With TotalPages 4 and PageIndex 2, the labels are 1, 2, 3, 4,
        // with 3 in bold and the others linked. A TotalPages of 0 writes no entries.
        for (int i = 0; i < Model.TotalPages; i++)
        {

            
            #line default
            #line hidden
WriteLiteral("            <span>\r\n");

            
            #line 28 "..\..\Views\Customers\_SearchForCustomers.cshtml"
                // The current page is shown as plain bold text, not a link.
                if (i == Model.PageIndex)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <strong>");

            
            #line 30 "..\..\Views\Customers\_SearchForCustomers.cshtml"
                       Write(i + 1);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n");

            
            #line 31 "..\..\Views\Customers\_SearchForCustomers.cshtml"
                }
                else
                {

            
            #line default
            #line hidden
WriteLiteral("                    <a");

// The link passes the zero-based i, while its text shows i + 1.
WriteAttribute("href", Tuple.Create(" href=\"", 1474), Tuple.Create("\"", 1516)
            
            #line 35 "..\..\Views\Customers\_SearchForCustomers.cshtml"
, Tuple.Create(Tuple.Create("", 1481), Tuple.Create("javascript:customersChangePage(", 1481), true)
            
            #line 35 "..\..\Views\Customers\_SearchForCustomers.cshtml"
, Tuple.Create(Tuple.Create("", 1512), Tuple.Create<System.Object, System.Int32>(i
            
            #line default
            #line hidden
, 1512), false)
, Tuple.Create(Tuple.Create("", 1514), Tuple.Create(");", 1514), true)
);

WriteLiteral(">");

            
            #line 35 "..\..\Views\Customers\_SearchForCustomers.cshtml"
                                                                                Write(i + 1);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 36 "..\..\Views\Customers\_SearchForCustomers.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </span>\r\n");

            
            #line 38 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 40 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        // The next arrow is live while a later page exists. With TotalPages 4, PageIndex 2 links
        // to index 3, while PageIndex 3 gets the inert arrow. If TotalPages were 0, the check
        // would be 0 < -1, which also gives the inert arrow.
        if (Model.PageIndex < Model.TotalPages - 1)
        {

            
            #line default
            #line hidden
WriteLiteral("            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1664), Tuple.Create("\"", 1726)
            
            #line 42 "..\..\Views\Customers\_SearchForCustomers.cshtml"
, Tuple.Create(Tuple.Create("", 1671), Tuple.Create("javascript:customersChangePage(", 1671), true)
            
            #line 42 "..\..\Views\Customers\_SearchForCustomers.cshtml"
, Tuple.Create(Tuple.Create("", 1702), Tuple.Create<System.Object, System.Int32>(Model.PageIndex + 1
            
            #line default
            #line hidden
, 1702), false)
, Tuple.Create(Tuple.Create("", 1724), Tuple.Create(");", 1724), true)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-chevron-right margin-left\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n");

            
            #line 43 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" disabled><i");

WriteLiteral(" class=\"fa fa-chevron-right margin-left\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n");

            
            #line 45 "..\..\Views\Customers\_SearchForCustomers.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

            
            #line 47 "..\..\Views\Customers\_SearchForCustomers.cshtml"
}
else
{

            
            #line default
            #line hidden
WriteLiteral("    <div>");

            
            #line 49 "..\..\Views\Customers\_SearchForCustomers.cshtml"
    // SearchText fills the {0} slot of the NoResultFound text, and Write HTML-encodes the whole
    // formatted result, including the search text.
    Write(string.Format(LocalResources.Customer._SearchForCustomers.NoResultFound, Model.SearchText));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 50 "..\..\Views\Customers\_SearchForCustomers.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
