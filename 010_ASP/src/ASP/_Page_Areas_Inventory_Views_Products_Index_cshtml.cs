/*
 * Renders the inventory product list page: a link for creating a product, a jqGrid bound to
 * Model.ProductsGrid, a hidden delete confirmation box and a client script that wires them
 * together. Execute writes the markup in page order. Once the browser loads the page, the script
 * fills each grid row's Actions cell with edit and delete links, and it sends delete clicks
 * through a modal dialog before navigating. The grid id JQGridProducts and the box id
 * dialog-confirm tie the server markup to the script, so renaming one means renaming the other.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Data.Entity;
    using Requestor.Domain.Enumerations;
    using System.Web.Mvc;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.Routing;
    using RequestorWebMVC.Controllers;
    using System.Web.UI;
    using System.Web.Helpers;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using RequestorWebMVC.Models;
    using System.Web;
    using System;
    using System.Net.Http;
    using System.Web.Http;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Web.Mvc.Html;
    using Requestor.Domain.Model;
    
    #line 1 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    public class _Page_Areas_Inventory_Views_Products_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ProductsModel>
    {
        public _Page_Areas_Inventory_Views_Products_Index_cshtml()
        {
        }
        
        #line hidden
        
        /// <summary>
        /// Returns the running application object cast to global_asax; the cast throws
        /// InvalidCastException if the context holds an application of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page body to the view output in exactly the order of the calls below, so
        /// moving a Write call moves that markup on the page.
        /// </summary>
        public override void Execute()
        {
            
            #line 6 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
  
    ViewBag.Title = "Index";
    string v = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 11 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
     // Registers an empty head section, so a layout that renders it gets only a line break from
     // this page.
     DefineSection("head", () => {

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 13 "..\..\Areas\Inventory\Views\Products\Index.cshtml"

    }
);


            
            #line default
            #line hidden
WriteLiteral("<p>\r\n");

WriteLiteral("    ");

            
            #line 16 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
// Links to the New action of the current controller with the button-orange style; the empty route
// values object adds no query parameters.
Write(Html.ActionLink("Nový produkt", "New", new { }, new { @class = "button-orange" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n</p>\r\n\r\n");

            
            #line 19 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
// Emits the grid markup and its setup for Model.ProductsGrid under the client id JQGridProducts,
// which the script below uses to find the grid.
Write(Html.Trirand().JQGrid(Model.ProductsGrid, "JQGridProducts"));

            
            #line default
            #line hidden
// Holder for the delete confirmation text; the script turns it into a jQuery UI dialog with
// autoOpen false, so it stays closed until a delete link is clicked.
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" id=\"dialog-confirm\"");

WriteLiteral(" title=\"Smazat produkt\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>Produkt bude smazán</p>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Attaches a gridComplete callback that runs after the grid has loaded its rows; it reads every
// row id and builds link markup per row, so the links are rebuilt for each set of rows the grid
// loads.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n\r\n        $(\'#JQGridProducts\').jqGrid()." +
"setGridParam(\r\n            {\r\n                gridComplete: function () {\r\n     " +
"               var ids = $(\'#JQGridProducts\').jqGrid(\'getDataIDs\');\r\n            " +
"        for (var i = 0; i < ids.length; i++) {\r\n                        var id = id" +
"s[i];\r\n                        var detail = \'<a href=\"");

            
            #line 38 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                       // The server-side action path is followed by a slash and
                                       // the client-side row id; if Url.Action yields
                                       // /Inventory/Products/Detail and the row id is 42, the href
                                       // becomes /Inventory/Products/Detail/42.
                                       Write(Url.Action("Detail"));

            
            #line default
            #line hidden
WriteLiteral("/\' + id + \'\">");

            
            #line 38 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                                                                  Write(GlobalResources.Global.Detail);

            
            #line default
            #line hidden
WriteLiteral("</a>\';\r\n                        var edit = \'<a href=\"");

            
            #line 39 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                       Write(Url.Action("Edit"));

            
            #line default
            #line hidden
WriteLiteral("/\' + id + \'\">");

            
            #line 39 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                                                                Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("</a>\';\r\n                        var del = \'<a href=\"");

            
            #line 40 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                       Write(Url.Action("Delete"));

            
            #line default
            #line hidden
// The deleteLink class is the hook the click handler below uses to find every delete link.
WriteLiteral("/\' + id + \'\" class=\"deleteLink\">");

            
            #line 40 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                                                                             Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
// Writes the edit and delete links into the Actions column, separated by a space, and only then
// binds the click handler to .deleteLink; binding before setRowData would find no links to bind.
WriteLiteral("</a>\';\r\n                        $(\'#JQGridProducts\').jqGrid(\'setRowData\', id, {" +
" Actions: edit + \' \' + del });\r\n                    }\r\n\r\n                    " +
"$(\".deleteLink\").click(function (e) {\r\n                        e.preventDefault" +
"();\r\n                        var targetUrl = $(this).attr(\"href\");\r\n\r\n            " +
"            $(\"#dialog-confirm\").dialog({\r\n                            buttons: {" +
"\r\n                                \"");

            
            #line 47 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                  Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
// The Yes button follows the stored href, so the delete request is a plain navigation to
// Delete/{id}, made only after confirmation.
WriteLiteral("\": function () {\r\n                                    window.location.href = ta" +
"rgetUrl;\r\n                                },\r\n                                \"");

            
            #line 50 "..\..\Areas\Inventory\Views\Products\Index.cshtml"
                                  Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// The No button only closes the dialog. The buttons are reassigned on every click, so each closure
// holds the href of the link that was clicked. The dialog is created modal and non-resizable with
// autoOpen false, after the grid callback is set.
WriteLiteral("\": function () {\r\n                                    $(this).dialog(\"close\");\r\n       " +
"                         }\r\n                            }\r\n                        });" +
"\r\n\r\n                        $(\"#dialog-confirm\").dialog(\"open\");\r\n                 " +
"   });\r\n\r\n                },\r\n            });\r\n\r\n        $(\"#dialog-confirm\").diag" +
"log({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resiz" +
"able: false\r\n        });\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591
