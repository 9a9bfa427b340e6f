[assembly: global::System.Reflection.AssemblyTitleAttribute("Requestor.Precompiled")]
[assembly: global::System.Reflection.AssemblyProductAttribute("Requestor.Precompiled")]
[assembly: global::System.Reflection.AssemblyVersionAttribute("4.11.7639.16767")]
namespace ASP {
    using RequestorWebMVC;
    #line 1 "..\..\Views\Applications\Index.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Applications\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Applications\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Applications\Index.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Applications\Index.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Applications\Index.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Applications\Index.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Mvc.Ajax;
    
    #line 8 "..\..\Views\Applications\Index.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Applications\Index.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Requestor;
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Applications/Index.cshtml")]
    public class _Page_Views_Applications_Index_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        public _Page_Views_Applications_Index_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            #line 2 "..\..\Views\Applications\Index.cshtml"
  
    ViewBag.Title = LocalResources.Applications.Index.Applications;
    Layout = "~/Views/Shared/_Layout.cshtml";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n\r\n<table");

WriteLiteral(" class=\"table table-bordered\"");

WriteLiteral(">\r\n    <tr>\r\n        <th>\r\n            ");

WriteLiteral("\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 235), Tuple.Create("\"", 290)
            
            #line 16 "..\..\Views\Applications\Index.cshtml"
, Tuple.Create(Tuple.Create("", 241), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/img/salesforce-logo.png")
            
            #line default
            #line hidden
, 241), false)
);

WriteLiteral(" />\r\n        </th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 19 "..\..\Views\Applications\Index.cshtml"
       Write(LocalResources.Applications.Index.ShowInformationFromSalesfoceInRq);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </td>\r\n        <td>\r\n");

            
            #line 21 "..\..\Views\Applications\Index.cshtml"
            if (!Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.SalesForce.Active)
            {

            
            #line default
            #line hidden
WriteLiteral("                <a");

WriteLiteral(" href=\"javascript:salesForceSettingsOpen()\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-exchange\"");

WriteLiteral(" style=\"color:green\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                    ");

            
            #line 24 "..\..\Views\Applications\Index.cshtml"
               Write(LocalResources.Applications.Index.Connect);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n");

            
            #line 25 "..\..\Views\Applications\Index.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
WriteLiteral("                <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1093), Tuple.Create("\"", 1131)
            
            #line 27 "..\..\Views\Applications\Index.cshtml"
         , Tuple.Create(Tuple.Create("", 1100), Tuple.Create<System.Object, System.Int32>(Url.Action("LogOutSalesForce")
            
            #line default
            #line hidden
, 1100), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-exchange\"");

WriteLiteral(" style=\"color:red\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                    ");

            
            #line 29 "..\..\Views\Applications\Index.cshtml"
               Write(LocalResources.Applications.Index.Disconnect);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n");

WriteLiteral("                <a");

WriteAttribute("href", Tuple.Create(" href=\"", 1336), Tuple.Create("\"", 1376)
            
            #line 31 "..\..\Views\Applications\Index.cshtml"
   , Tuple.Create(Tuple.Create("", 1343), Tuple.Create<System.Object, System.Int32>(Url.Action("SettingsSalesForce")
            
            #line default
            #line hidden
, 1343), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                    ");

            
            #line 33 "..\..\Views\Applications\Index.cshtml"
               Write(LocalResources.Applications.Index.Settings);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n");

            
            #line 34 "..\..\Views\Applications\Index.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </td>\r\n    </tr>\r\n");

            
            #line 37 "..\..\Views\Applications\Index.cshtml"
   if (Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.Galsabex.Allow)
    {

            
            #line default
            #line hidden
WriteLiteral("    <tr>\r\n        <th>\r\n            ");

WriteLiteral("\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 1742), Tuple.Create("\"", 1790)
            
            #line 41 "..\..\Views\Applications\Index.cshtml"
, Tuple.Create(Tuple.Create("", 1748), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/img/galsabex-logo.png")
            
            #line default
            #line hidden
, 1748), false)
);

WriteLiteral(" />\r\n        </th>\r\n        <td>\r\n            GALSABEX\r\n        </td>\r\n        <td>\r\n            <a");

WriteLiteral(" href=\"javascript:galsabexApiOpen()\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-cog\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 46 "..\..\Views\Applications\Index.cshtml"
           Write(LocalResources.Applications.Index.Settings);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </a>\r\n        </td>\r\n    </tr>\r\n");

            
            #line 49 "..\..\Views\Applications\Index.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</table>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-salesforce-connection\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2148), Tuple.Create("\"", 2216)
            
            #line 52 "..\..\Views\Applications\Index.cshtml"
                             , Tuple.Create(Tuple.Create("", 2156), Tuple.Create<System.Object, System.Int32>(LocalResources.Applications.Index.AuthorizationToSalesforce
            
            #line default
            #line hidden
, 2156), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"simple-form\"");

WriteLiteral(">\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    <label>");

            
            #line 58 "..\..\Views\Applications\Index.cshtml"
                      Write(LocalResources.Applications.Index.CallbackUrl);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </td>\r\n                <td>\r\n                    <span");

WriteLiteral(" id=\"DialogSalesForceCallbackUrl\"");

WriteLiteral(">\r\n                        <span");

WriteLiteral(" style=\"color:red\"");

WriteLiteral(">https</span>");

            
            #line 61 "..\..\Views\Applications\Index.cshtml"
        Write(Url.Action("CallbackSalesForce", "Applications", null, "https").Replace("https", ""));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </span>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label");

WriteLiteral(" for=\"DialogSalesForceConsumerKey\"");

WriteLiteral(">");

            
            #line 66 "..\..\Views\Applications\Index.cshtml"
                                                  Write(LocalResources.Applications.Index.ConsumerKey);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </td>\r\n                <td>\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"DialogSalesForceConsumerKey\"");

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"DialogSalesForceConsumerKeyError\"");

WriteLiteral("></div>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label");

WriteLiteral(" for=\"DialogSalesForceConsumerSecret\"");

WriteLiteral(">");

            
            #line 71 "..\..\Views\Applications\Index.cshtml"
                                                     Write(LocalResources.Applications.Index.ConsumerSecret);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </td>\r\n                <td>\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"DialogSalesForceConsumerSecret\"");

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"DialogSalesForceConsumerSecretError\"");

WriteLiteral("></div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n" +
"</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-galsabex-api-connection\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3656), Tuple.Create("\"", 3724)
            
            #line 78 "..\..\Views\Applications\Index.cshtml"
                            , Tuple.Create(Tuple.Create("", 3664), Tuple.Create<System.Object, System.Int32>(LocalResources.Applications.Index.AuthorizationToSalesforce
            
            #line default
            #line hidden
, 3664), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"simple-form\"");

WriteLiteral(">\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    <label");

WriteLiteral(" for=\"DialogGalsabexApiUrl\"");

WriteLiteral(">Url</label>\r\n                </td>\r\n                <td>\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"DialogGalsabexApiUrl\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3982), Tuple.Create("\"", 4068)
            
            #line 84 "..\..\Views\Applications\Index.cshtml"
, Tuple.Create(Tuple.Create("", 3990), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.Galsabex.Url
            
            #line default
            #line hidden
, 3990), false)
);

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"DialogGalsabexApiUrlError\"");

WriteLiteral("></div>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n" +
"                    <label");

WriteLiteral(" for=\"DialogGalsabexApiUserName\"");

WriteLiteral(">Uživatelské jméno</label>\r\n                </td>\r\n                <td>\r\n            " +
"        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"DialogGalsabexApiUserName\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4432), Tuple.Create("\"", 4523)
            
            #line 94 "..\..\Views\Applications\Index.cshtml"
, Tuple.Create(Tuple.Create("", 4440), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.Galsabex.UserName
            
            #line default
            #line hidden
, 4440), false)
);

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"DialogGalsabexApiUserNameError\"");

WriteLiteral("></div>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n    " +
"            <td>\r\n                    <label");

WriteLiteral(" for=\"DialogGalsabexApiUserPassword\"");

WriteLiteral(">Heslo</label>\r\n                </td>\r\n                <td>\r\n                    <in" +
"put");

WriteLiteral(" type=\"password\"");

WriteLiteral(" id=\"DialogGalsabexApiUserPassword\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4888), Tuple.Create("\"", 4979)
            
            #line 104 "..\..\Views\Applications\Index.cshtml"
, Tuple.Create(Tuple.Create("", 4896), Tuple.Create<System.Object, System.Int32>(Requestor.Application.Core.Config.ExternalServicesConfig.loadedConfig.Galsabex.Password
            
            #line default
            #line hidden
, 4896), false)
);

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(" id=\"DialogGalsabexApiUserPasswordError\"");

WriteLiteral("></div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r" +
"\n</div>\r\n\r\n");

WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialog-salesforce-connection\")." +
"dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resi" +
"zable: false,\r\n            width: \'auto\',\r\n            buttons: [{\r\n                te" +
"xt: \"Připojit\",\r\n                click: function () {\r\n                    $(\"#D" +
"ialogSalesForceConsumerKeyError\").hide();\r\n                    $(\"#DialogSalesFo" +
"rceConsumerSecretError\").hide();\r\n                    if ($(\"#DialogSalesForceC" +
"onsumerKey\").val() == \"\" || $(\"#DialogSalesForceConsumerSecret\").val() == \"\") {" +
"\r\n                        if($(\"#DialogSalesForceConsumerKey\").val() == \"\")\r\n   " +
"                     {\r\n                            $(\"#DialogSalesForceConsumer" +
"KeyError\").text(\"");

            
            #line 133 "..\..\Views\Applications\Index.cshtml"
                                                         Write(Html.Raw(LocalResources.Applications.Index.ConsumerKeyIsRequired));

            
            #line default
            #line hidden
WriteLiteral("\");\r\n                            $(\"#DialogSalesForceConsumerKeyError\").show" +
"();\r\n                        }\r\n                        if ($(\"#DialogSalesForceCo" +
"nsumerSecret\").val() == \"\") {\r\n                            $(\"#DialogSalesForceCon" +
"sumerSecretError\").text(\"");

            
            #line 137 "..\..\Views\Applications\Index.cshtml"
                                                            Write(Html.Raw(LocalResources.Applications.Index.ConsumerSecretIsRequired));

            
            #line default
            #line hidden
WriteLiteral("\");\r\n                            $(\"#DialogSalesForceConsumerSecretError\").show()" +
";\r\n                        }\r\n                    }\r\n                    else {" +
"\r\n                        $.ajax({\r\n                            url: RQ_URL + \"/Appli" +
"cations/SaveKeySalesForce\",\r\n                            type: \"POST\",\r\n            " +
"                data: JSON.stringify({\r\n                                key: $(\"" +
"#DialogSalesForceConsumerKey\").val(),\r\n                                secret: $(\"" +
"#DialogSalesForceConsumerSecret\").val(),\r\n                            }),\r\n          " +
"                  dataType: \"json\",\r\n                            contentType: \"ap" +
"plication/json; charset=utf-8\",\r\n                            success: function (g) " +
"{\r\n                                $(\"#dialog-salesforce-connection\").dialog(\"close\"" +
");\r\n                                window.location.href = \"");

            
            #line 159 "..\..\Views\Applications\Index.cshtml"
                                                    Write(Url.Action("LoginSalesForce"));

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                            },\r\n                            error: function (error" +
") { alert(error.responseText); },\r\n                            complete: function () {" +
"\r\n                            }\r\n                        });\r\n                    }" +
"\r\n                }\r\n            }, {\r\n                text: \"");

            
            #line 168 "..\..\Views\Applications\Index.cshtml"
                  Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                click: function () {\r\n                    $(this).dialog(\"" +
"close\");\r\n                }\r\n            }]\r\n        });\r\n\r\n        $(\"#dialog-dp" +
"d-api-connection\").dialog({\r\n            autoOpen: false,\r\n            modal: true" +
",\r\n            resizable: false,\r\n            width: \'auto\',\r\n            buttons:" +
" [{\r\n                text: \"");

            
            #line 178 "..\..\Views\Applications\Index.cshtml"
                  Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                click: function () {\r\n                    $(\"#DialogGalsabexA" +
"piUserNameError\").hide();\r\n                    $(\"#DialogGalsabexApiUrlError\").hide();" +
"\r\n                    $(\"#DialogGalsabexApiUserPasswordError\").hide();\r\n              " +
"      if ($(\"#DialogGalsabexApiUserName\").val() == \"\" || $(\"#DialogGalsabexApiUserPassword" +
"\").val() == \"\" || $(\"#DialogGalsabexApiUrl\").val() == \"\"  ) {\r\n                       " +
" if ($(\"#DialogGalsabexApiUserName\").val() == \"\") {\r\n                            $(\"" +
"#DialogGalsabexApiUserNameError\").text(\"Uživatelské jméno je povinné\");\r\n               " +
"             $(\"#DialogGalsabexApiUserNameError\").show();\r\n                        }" +
"\r\n                        if ($(\"#DialogGalsabexApiUserPassword\").val() == \"\") {\r\n  " +
"                          $(\"#DialogGalsabexApiUserPasswordError\").text(\"Heslo je pov" +
"inné\");\r\n                            $(\"#DialogGalsabexApiUserPasswordError\").show();\r\n" +
"                        }\r\n                        if ($(\"#DialogGalsabexApiUrl\").val" +
"() == \"\") {\r\n                            $(\"#DialogGalsabexApiUrlError\").text(\"Url adr" +
"esa je povinná\");\r\n                            $(\"#DialogGalsabexApiUrlError\").show();\r\n" +
"                        }\r\n                    }\r\n                    else {\r\n     " +
"                   $.ajax({\r\n                            url: RQ_URL + \"/Applica" +
"tions/SaveGalsabex\",\r\n                            type: \"POST\",\r\n                       " +
"     data: JSON.stringify({\r\n                                url: $(\"#DialogGalsabexApi" +
"Url\").val(),\r\n                                userName: $(\"#DialogGalsabexApiUserName\")" +
".val(),\r\n                                password: $(\"#DialogGalsabexApiUserPassword\").va" +
"l(),\r\n                            }),\r\n                            dataType: \"jso" +
"n\",\r\n                            contentType: \"application/json; charset=utf-8\",\r\n" +
"                            success: function (g) {\r\n                             " +
"   $(\"#dialog-galsabex-api-connection\").dialog(\"close\");\r\n                            }" +
",\r\n                            error: function (error) { alert(error.responseText" +
"); },\r\n                            complete: function () {\r\n                       " +
"     }\r\n                        });\r\n                    }\r\n                }\r\n    " +
"        }, {\r\n                text: \"");

            
            #line 234 "..\..\Views\Applications\Index.cshtml"
                  Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                click: function () {\r\n                    $(this).dialog(\"" +
"close\");\r\n                }\r\n            }]\r\n        });\r\n    });\r\n\r\n    functio" +
"n salesForceSettingsOpen() {\r\n        $(\"#DialogSalesForceConsumerKeyError\").hid" +
"e();\r\n        $(\"#DialogSalesForceConsumerSecretError\").hide();\r\n        $(\"#Dia" +
"logSalesForceConsumerKey\").val(\"\");\r\n        $(\"#DialogSalesForceConsumerSecret" +
"\").val(\"\");\r\n        $(\"#dialog-salesforce-connection\").dialog(\"open\");\r\n    }\r" +
"\n\r\n    function galsabexApiOpen() {\r\n        $(\"#DialogGalsabexApiUserNameError\").hide()" +
";\r\n        $(\"#DialogGalsabexApiUrlError\").hide();\r\n        $(\"#DialogGalsabexApiUserPasswo" +
"rdError\").hide();\r\n        $(\"#dialog-galsabex-api-connection\").dialog(\"open\");\r\n    }" +
"\r\n</script>");

        }
    }
}
#pragma warning restore 1591
