#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using MvcCheckBoxList.Model;
    using Trirand.Web.Mvc;
    using Microsoft.AspNet.Identity;
    using Requestor.Application.Core;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    #line hidden
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using MvcCheckBoxList.Model;
    using Trirand.Web.Mvc;
    
    #line 1 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
    using Resources = GlobalResources.Global;
    
    #line default
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Web;
    using System.Web.Http;
    using System.Web.Routing;
    using System.Web.Security;
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Requestor.Application.Core;
    using System.Web.UI.WebControls;
    using Newtonsoft.Json;
    using Requestor.Domain.Enumerations;
    using RequestorWebMVC.Models;
    using Trirand.Web.Mvc;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_GalsabexPackages.cshtml")]
    public partial class _Page_Views_Tickets__TicketView_GalsabexPackages_cshtml : System.Web.Mvc.WebViewPage<List<RequestorWebMVC.Models.GalsabexPackageModel>>
    {
        public _Page_Views_Tickets__TicketView_GalsabexPackages_cshtml()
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

WriteLiteral("\r\n");

            
            #line 7 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
 foreach (var package in Model)
{

WriteLiteral("    <div");

WriteLiteral(" class=\"galsabex-package margin-left margin-top\"");

WriteLiteral(" data-packageid=\"");

            
            #line 9 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
                                                         Write(package.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n        <strong>\r\n            Číslo zásilky\r\n        </strong>\r\n");

            
            #line 13 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("        ");

            
            #line default
            #line hidden
            
            #line 13 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
   Write(package.Number);

            
            #line default
            #line hidden
WriteLiteral("\r\n        <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"galsabex-package-delete\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-trash-o fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n        <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"galsabex-package-refresh\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-refresh fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></a>\r\n");

            
            #line 15 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
        if (package.ShowFields)
        {

WriteLiteral("            <div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"title\"");

WriteLiteral(">Přepravní číslo zásilky:</span>\r\n                <a");

WriteAttribute("href", Tuple.Create(" href=\"", 745), Tuple.Create("\"", 844)
            
            #line 18 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
                              , Tuple.Create(Tuple.Create("", 752), Tuple.Create<System.Object, System.Int32>("http://intranet-tracking.galsabex.de/cgi-bin/delistrack?typ=2&lang=cz&pknr=", 752), true)
            
            #line default
            #line hidden
            , Tuple.Create(Tuple.Create("", 822), Tuple.Create<System.Object, System.Int32>(package.ParcelNo, 822), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 18 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
                                                                                                                            Write(package.ParcelNo);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n            </div>\r\n");

            
            #line 20 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("            <div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"title\"");

WriteLiteral(">Aktuální adresa příjemce:</span>\r\n");

            
            #line 22 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("                ");

            
            #line default
            #line hidden
            
            #line 22 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
           Write(package.Receiver);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 24 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("            <div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"title\"");

WriteLiteral(">Jméno odesilatele:</span>\r\n");

            
            #line 26 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("                ");

            
            #line default
            #line hidden
            
            #line 26 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
           Write(package.Sender);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 28 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("            <div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"title\"");

WriteLiteral(">Zákaznické číslo GALSABEX:</span>\r\n");

            
            #line 30 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("                ");

            
            #line default
            #line hidden
            
            #line 30 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
           Write(package.SenderDSW);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 32 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("            <div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteAttribute("style", Tuple.Create(" style=\"", 1461), Tuple.Create("\"", 1528)
            
            #line 32 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
                                 , Tuple.Create(Tuple.Create("", 1469), Tuple.Create("color:", 1469), true)
            
            #line 32 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
                                      , Tuple.Create(Tuple.Create("", 1475), Tuple.Create<System.Object, System.Int32>(package.LastState == "13" ? "green" : "#cc3300", 1475), false)
);

WriteLiteral(">\r\n            <span");

WriteLiteral(" class=\"title\"");

WriteLiteral(">Doručeno:</span>\r\n");

            
            #line 34 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
WriteLiteral("            ");

            
            #line default
            #line hidden
            
            #line 34 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
       Write(package.LastState == "13" ? Resources.YesBig : Resources.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

        }
            
            #line 36 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
         else if (package.Error)
        {

WriteLiteral("            <div");

WriteLiteral(" class=\"margin-left-bigger\"");

WriteLiteral(" style=\"color:#cc3300\"");

WriteLiteral(">\r\n                Zásilku se nepodařilo najít\r\n            </div>\r\n");

            
            #line 40 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
        }
        else
        {

WriteLiteral("            <script>\r\n                $(document).ready(function () {\r\n                    $(\"*[data-packageid=\'");

            
            #line 44 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
                                        Write(package.Id);

            
            #line default
            #line hidden
WriteLiteral("\'] .galsabex-package-refresh\").trigger(\"click\");\r\n                });\r\n            </s" +
"cript>\r\n");

            
            #line 46 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
        }

WriteLiteral("    </div>\r\n");

            
            #line 48 "..\..\Views\Tickets\_TicketView_GalsabexPackages.cshtml"
}

        }
    }
}
#pragma warning restore 1591
