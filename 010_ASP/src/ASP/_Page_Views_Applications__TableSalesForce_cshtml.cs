#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\Applications\_TableSalesForce.cshtml"
    
    #line default
    #line hidden
    using Requestor.Application.Core.Config;
    
    #line 3 "..\..\Views\Applications\_TableSalesForce.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Applications\_TableSalesForce.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Applications\_TableSalesForce.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Applications\_TableSalesForce.cshtml"
	
	#line default
	#line hidden
	[System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
	[System.Web.WebPages.PageVirtualPathAttribute("~/Views/Applications/_TableSalesForce.cshtml")]
	public class _Page_Views_Applications__TableSalesForce_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TableSalesForceModel>
	{
        public _Page_Views_Applications__TableSalesForce_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        private static object SafeHref(object value)
        {
            var url = Convert.ToString(value) ?? string.Empty;
            var check = new string(url.Where(c => !char.IsWhiteSpace(c) && !char.IsControl(c)).ToArray());
            var colon = check.IndexOf(':');
            if (colon < 0 || check.IndexOfAny(new[] { '/', '?', '#' }, 0, colon) >= 0)
                return url;
            var scheme = check.Substring(0, colon);
            return scheme.Equals("http", StringComparison.OrdinalIgnoreCase) || scheme.Equals("https", StringComparison.OrdinalIgnoreCase) ? url : "#";
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 6 "..\..\Views\Applications\_TableSalesForce.cshtml"
  
    if (Model.Accounts.Any() || Model.Contacts.Any() || Model.Leads.Any())
    {
        foreach (var item in Model.Accounts)
        {
            
            #line default
            #line hidden
WriteLiteral("        <div>\r\n            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 255), Tuple.Create("\"", 292)
, Tuple.Create(Tuple.Create("", 262), Tuple.Create<System.Object, System.Int32>(Model.InstanceUrl
, 262), false)
, Tuple.Create(Tuple.Create("", 280), Tuple.Create("/", 280), true)
, Tuple.Create(Tuple.Create("", 281), Tuple.Create<System.Object, System.Int32>(item.Id
, 281), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 9 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                        Write(item.Name ?? item.Id);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n        </div>\r\n");

            
            #line 11 "..\..\Views\Applications\_TableSalesForce.cshtml"
            foreach (var s in ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns)
            {
                if (s != "Name" && s != "Id")
                {
                    var value = item.GetType().GetProperty(s).GetValue(item, null);
                    if (value != null)
                    {
            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"submitter-box-sales-force-div\"");

WriteLiteral(">\r\n                        <strong>");

            
            #line 17 "..\..\Views\Applications\_TableSalesForce.cshtml"
                           Write(Model.AccountColumns[s]);

            
            #line default
            #line hidden
WriteLiteral(":</strong>\r\n");

            
            #line 18 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        if (s == "Website")
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 928), Tuple.Create("\"", 941)
, Tuple.Create(Tuple.Create("", 935), Tuple.Create<System.Object, System.Int32>(SafeHref(value)
, 935), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 20 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                                 Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 21 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else if (s.IndexOf("Id") != -1)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1114), Tuple.Create("\"", 1146)
, Tuple.Create(Tuple.Create("", 1121), Tuple.Create<System.Object, System.Int32>(Model.InstanceUrl
, 1121), false)
, Tuple.Create(Tuple.Create("", 1139), Tuple.Create("/", 1139), true)
, Tuple.Create(Tuple.Create("", 1140), Tuple.Create<System.Object, System.Int32>(value
, 1140), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 23 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                                 Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 24 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else if (s.IndexOf("Email") != -1)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1324), Tuple.Create("\"", 1346)
, Tuple.Create(Tuple.Create("", 1331), Tuple.Create("mailto:", 1331), true)
, Tuple.Create(Tuple.Create("", 1338), Tuple.Create<System.Object, System.Int32>(value
, 1338), false)
);

WriteLiteral(">");

            
            #line 26 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                      Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 27 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else
                        {
            
            #line default
            #line hidden
            
            #line 29 "..\..\Views\Applications\_TableSalesForce.cshtml"
                       Write(value);

            
            #line default
            #line hidden
            
            #line 29 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                 
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n");

            
            #line 31 "..\..\Views\Applications\_TableSalesForce.cshtml"
                    }
                }
            }

            
            #line default
            #line hidden
            
            #line 34 "..\..\Views\Applications\_TableSalesForce.cshtml"
        }
        foreach (var item in Model.Contacts)
        {
            
            #line default
            #line hidden
WriteLiteral("        <div>\r\n            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1668), Tuple.Create("\"", 1705)
, Tuple.Create(Tuple.Create("", 1675), Tuple.Create<System.Object, System.Int32>(Model.InstanceUrl
, 1675), false)
, Tuple.Create(Tuple.Create("", 1693), Tuple.Create("/", 1693), true)
, Tuple.Create(Tuple.Create("", 1694), Tuple.Create<System.Object, System.Int32>(item.Id
, 1694), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 37 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                        Write(item.Name ?? item.Id);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n        </div>\r\n");

            
            #line 39 "..\..\Views\Applications\_TableSalesForce.cshtml"
            foreach (var s in ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns)
            {
                if (s != "Name" && s != "Id")
                {
                    var value = item.GetType().GetProperty(s).GetValue(item, null);
                    if (value != null)
                    {
            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"submitter-box-sales-force-div\"");

WriteLiteral(">\r\n                        <strong>");

            
            #line 45 "..\..\Views\Applications\_TableSalesForce.cshtml"
                           Write(Model.ContactColumns[s]);

            
            #line default
            #line hidden
WriteLiteral(":</strong>\r\n");

            
            #line 46 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        if (s == "Website")
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2341), Tuple.Create("\"", 2354)
, Tuple.Create(Tuple.Create("", 2348), Tuple.Create<System.Object, System.Int32>(SafeHref(value)
, 2348), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 48 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                                 Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 49 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else if (s.IndexOf("Id") != -1)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2528), Tuple.Create("\"", 2560)
, Tuple.Create(Tuple.Create("", 2535), Tuple.Create<System.Object, System.Int32>(Model.InstanceUrl
, 2535), false)
, Tuple.Create(Tuple.Create("", 2553), Tuple.Create("/", 2553), true)
, Tuple.Create(Tuple.Create("", 2554), Tuple.Create<System.Object, System.Int32>(value
, 2554), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 51 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                                 Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 52 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else if (s.IndexOf("Email") != -1)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2739), Tuple.Create("\"", 2761)
, Tuple.Create(Tuple.Create("", 2746), Tuple.Create("mailto:", 2746), true)
, Tuple.Create(Tuple.Create("", 2753), Tuple.Create<System.Object, System.Int32>(value
, 2753), false)
);

WriteLiteral(">");

            
            #line 54 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                      Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 55 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else
                        {
            
            #line default
            #line hidden
            
            #line 57 "..\..\Views\Applications\_TableSalesForce.cshtml"
                       Write(value);

            
            #line default
            #line hidden
            
            #line 57 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                 
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n");

            
            #line 59 "..\..\Views\Applications\_TableSalesForce.cshtml"
                    }
                }
            }

            
            #line default
            #line hidden
            
            #line 62 "..\..\Views\Applications\_TableSalesForce.cshtml"
        }
        foreach (var item in Model.Leads)
        {
            
            #line default
            #line hidden
WriteLiteral("        <div>\r\n            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 3077), Tuple.Create("\"", 3111)
, Tuple.Create(Tuple.Create("", 3084), Tuple.Create<System.Object, System.Int32>(Model.InstanceUrl
, 3084), false)
, Tuple.Create(Tuple.Create("", 3102), Tuple.Create("/", 3102), true)
, Tuple.Create(Tuple.Create("", 3103), Tuple.Create<System.Object, System.Int32>(item.Id
, 3103), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 65 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                        Write(item.Name ?? item.Id);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n        </div>\r\n");

            
            #line 67 "..\..\Views\Applications\_TableSalesForce.cshtml"
            foreach (var s in ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns)
            {
                if (s != "Name" && s != "Id")
                {
                    var value = item.GetType().GetProperty(s).GetValue(item, null);
                    if (value != null)
                    {
            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"submitter-box-sales-force-div\"");

WriteLiteral(">\r\n                        <strong>");

            
            #line 73 "..\..\Views\Applications\_TableSalesForce.cshtml"
                           Write(Model.LeadColumns[s]);

            
            #line default
            #line hidden
WriteLiteral(":</strong>\r\n");

            
            #line 74 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        if (s == "Website")
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 3729), Tuple.Create("\"", 3742)
, Tuple.Create(Tuple.Create("", 3736), Tuple.Create<System.Object, System.Int32>(SafeHref(value)
, 3736), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 76 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                                 Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 77 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else if (s.IndexOf("Id") != -1)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 3916), Tuple.Create("\"", 3948)
, Tuple.Create(Tuple.Create("", 3923), Tuple.Create<System.Object, System.Int32>(Model.InstanceUrl
, 3923), false)
, Tuple.Create(Tuple.Create("", 3941), Tuple.Create("/", 3941), true)
, Tuple.Create(Tuple.Create("", 3942), Tuple.Create<System.Object, System.Int32>(value
, 3942), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral(">");

            
            #line 79 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                                 Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 80 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else if (s.IndexOf("Email") != -1)
                        {
            
            #line default
            #line hidden
WriteLiteral("                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 4127), Tuple.Create("\"", 4149)
, Tuple.Create(Tuple.Create("", 4134), Tuple.Create("mailto:", 4134), true)
, Tuple.Create(Tuple.Create("", 4141), Tuple.Create<System.Object, System.Int32>(value
, 4141), false)
);

WriteLiteral(">");

            
            #line 82 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                                      Write(value);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 83 "..\..\Views\Applications\_TableSalesForce.cshtml"
                        }
                        else
                        {
            
            #line default
            #line hidden
            
            #line 85 "..\..\Views\Applications\_TableSalesForce.cshtml"
                       Write(value);

            
            #line default
            #line hidden
            
            #line 85 "..\..\Views\Applications\_TableSalesForce.cshtml"
                                 
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n");

            
            #line 87 "..\..\Views\Applications\_TableSalesForce.cshtml"
                    }
                }
            }

            
            #line default
            #line hidden
            
            #line 90 "..\..\Views\Applications\_TableSalesForce.cshtml"
        }
    }
    else
    {
            
            #line default
            #line hidden
WriteLiteral("    <div>\r\n        <i>Nenalezeno</i>\r\n    </div>\r\n");

            
            #line 96 "..\..\Views\Applications\_TableSalesForce.cshtml"
    }

            
            #line default
            #line hidden
        }
	}
}
#pragma warning restore 1591
