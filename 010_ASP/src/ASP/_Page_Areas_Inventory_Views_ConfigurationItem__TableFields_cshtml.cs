namespace ASP
{
#line hidden
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Net.Http;
    using System.Timers;
    using System.Web;
    using System.Web.DynamicData;
    using System.Web.ModelBinding;
    using System.Web.Helpers;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Schema;
    using Trirand.Web.Mvc;
    using Requestor.Application.Core;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Repository;
    using RequestorLicense;
    using RequestorWebMVC.Areas.Inventory.Models;
    using RequestorWebMVC.Models;
    using global::Resources;

    #line 8 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"

#line default
#line hidden

    #line 7 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
    using RequestorWebMVC.Areas.Inventory.Models;

#line default
#line hidden

#line 1 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
    using System.Web.Helpers;

#line default
#line hidden

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebPages.Compilation.PreCompilingWebPageGenerator", "4.11.7639.16767")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/ConfigurationItem/_TableFields.cshtml")]
    public class _Page_Areas_Inventory_Views_ConfigurationItem__TableFields_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ConfigurationItemForTableModel>
    {
        public _Page_Areas_Inventory_Views_ConfigurationItem__TableFields_cshtml()
        {
        }

        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {
            WriteLiteral(" ");

            
            #line 3 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
Write(Html.Trirand().JQGrid(Model.ConfigurationItemsGrid, "JQGridCustomers"));

            
            #line default
            #line hidden
            WriteLiteral("\r\n\r\n<div id=\"dialog-confirm\" title=\"");
            
            #line 5 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                       Write(LocalResources.Customer.Index.DeleteCustomer);

            
            #line default
            #line hidden
            WriteLiteral("\">\r\n    <p><span class=\"ui-icon ui-icon-alert\" style=\"float:left; margin:0 7px" +
" 20px 0;\"></span>");
            
            #line 6 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                                                                    Write(LocalResources.Customer.Index.ThisCustomerWillBeDeleted);

            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n</div>\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(func" +
"tion () {\r\n\r\n        $(\'#JQGridCustomers\').jqGrid().setGridParam(\r\n            {\r\n   " +
"             gridComplete: function () {\r\n                    var ids = $(\'#JQGridCusto" +
"mers\').jqGrid(\'getDataIDs\');\r\n                    for (var i = 0; i < ids.length; i+" +
"+) {\r\n                        var id = ids[i];\r\n                        var detail =" +
" \'<a href=\"");
            
            #line 16 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                    Write(Url.Action("Detail"));

            
            #line default
            #line hidden
            WriteLiteral("/\' + id + \'\">");
            
            #line 16 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                                                     Write(GlobalResources.Global.Detail);

            
            #line default
            #line hidden
            WriteLiteral("</a>\';\r\n                        var edit = \'<a href=\"");
            
            #line 17 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                    Write(Url.Action("Edit"));

            
            #line default
            #line hidden
            WriteLiteral("/\' + id + \'\">");
            
            #line 17 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                                                  Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
            WriteLiteral("</a>\';\r\n                        var del = \'<a href=\"");
            
            #line 18 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                    Write(Url.Action("Delete"));

            
            #line default
            #line hidden
            WriteLiteral("/\' + id + \'\" class=\"deleteLink\">");
            
            #line 18 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                                                                    Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
            WriteLiteral("</a>\';\r\n                        $(\'#JQGridCustomers\').jqGrid(\'setRowData\', i" +
"d, { Actions: detail + \' \' + edit + \' \' + del });\r\n                    }\r\n\r\n     " +
"               $(\".deleteLink\").click(function (e) {\r\n                        e.preven" +
"tDefault();\r\n                        var targetUrl = $(this).attr(\"href\");\r\n\r\n        " +
"                $(\"#dialog-confirm\").dialog({\r\n                            buttons: {\r\n" +
"                                \"");
            
            #line 27 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
            WriteLiteral("\": function () {\r\n                                    window.location" +
".href = targetUrl;\r\n                                },\r\n                               " +
" \"");
            
            #line 29 "..\..\Areas\Inventory\Views\ConfigurationItem\_TableFields.cshtml"
                                Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
            WriteLiteral(@""": function () {
                                    $(this).dialog(""close"");
                                }
                            }
                        });

                        $(""#dialog-confirm"").dialog(""open"");
                    });

                },
                mtype: 'GET',
                postData: { id: function () { return selectedId; } },
            });

        $(""#dialog-confirm"").dialog({
            autoOpen: false,
            modal: true,
            resizable: false
        });

    });
</script>





");
        }
    }
}
