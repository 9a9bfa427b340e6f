#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using System;
    
    #line 1 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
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
    
    #line 2 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using System.Web.WebPages.Html;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using Microsoft.AspNet.Identity;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using Requestor.Domain.Repository;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using Requestor.IoC;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    using System.Web.WebPages.Instrumentation;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/_MultiFactorAuthentication.cshtml")]
    public class _Page_Views_Account__MultiFactorAuthentication_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.MultiFactorAuthenticationModel>
    {

        public _Page_Views_Account__MultiFactorAuthentication_cshtml()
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

#line 17 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
  
    string v = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

#line default
#line hidden
            WriteLiteral("\r\n\r\n");

#line 22 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
Write(Html.HiddenFor(m => m.TOTPAuthenticatorTurnOn));

#line default
#line hidden
            WriteLiteral("\r\n");

#line 23 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
Write(Html.HiddenFor(m => m.UserProviderKey));

#line default
#line hidden
            WriteLiteral("\r\n");

#line 24 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
Write(Html.HiddenFor(m => m.TOTPAuthenticationEncryptedSecretKey));

#line default
#line hidden
            WriteLiteral("\r\n\r\n<table");

            WriteLiteral(" class=\"table table-bordered table-background-header\"");

            WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th>");

#line 28 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
           Write(GlobalResources.Global.Name);

#line default
#line hidden
            WriteLiteral("</th>\r\n            <th");

            WriteLiteral(" style=\"width:200px;text-align:center;\"");

            WriteLiteral(">");

#line 29 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                             Write(GlobalResources.Global.Action);

#line default
#line hidden
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n        <tr>\r\n            <td>\r\n                <h3>\r\n");

            WriteLiteral("                    ");

#line 35 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
               Write(LocalResources.Administration.MultiFactorAuthentication.Index.TOTPAuthenticatorTitle);

#line default
#line hidden
            WriteLiteral("\r\n                </h3>\r\n");

            WriteLiteral("                ");

#line 37 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
           Write(LocalResources.Administration.MultiFactorAuthentication.Index.TOTPAuthenticatorInfo);

#line default
#line hidden
            WriteLiteral("<br />\r\n                <br />\r\n                <table>\r\n                    <tr>\r\n                        <td>\r\n                            <img");

            WriteAttribute("src", Tuple.Create(" src=\"", 1011), Tuple.Create("\"", 1054)
            
            #line 41 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 1017), Tuple.Create<System.Object, System.Int32>(Href("~/Content/img/GoogleAuthenticator.png")
            
            #line 41 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                                         , 1017), false)
);

            WriteLiteral(" class=\"margin-right-small\"");

            WriteLiteral(" style=\"width:30px;height:30px;\"");

            WriteLiteral(" />\r\n                        </td>\r\n                        <td");

            WriteLiteral(" style=\"width: 200px;text-align:left\"");

            WriteLiteral(">\r\n                            Google Authenticator\r\n                        </td>\r\n" +
                        "                        <td");

            WriteLiteral(" style=\"text-align:right;\"");

            WriteLiteral(">\r\n                            (<a");

            WriteLiteral(" href=\"https://play.google.com/store/apps/details?id=com.google.android.apps.a" +
                        "uthenticator2\"");

            WriteLiteral(">Google Play</a> / <a");

            WriteLiteral(" href=\"https://apps.apple.com/us/app/google-authenticator/id388497605\"");

            WriteLiteral(">App Store</a>)\r\n                        </td>\r\n                    </tr>\r\n" +
                        "                    <tr>\r\n                        <td>\r\n                     " +
                        "       <img");

            WriteAttribute("src", Tuple.Create(" src=\"", 1731), Tuple.Create("\"", 1777)
            
            #line 48 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 1737), Tuple.Create<System.Object, System.Int32>(Href("~/Content/img/MicrosoftAuthenticator.png")
            
            #line 48 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                                           , 1737), false)
);

            WriteLiteral(" class=\"margin-right-small\"");

            WriteLiteral(" style=\"width:30px;height:30px;\"");

            WriteLiteral(" />\r\n                        </td>\r\n                        <td");

            WriteLiteral(" style=\"width: 200px;text-align:left\"");

            WriteLiteral(">\r\n                            Microsoft Authenticator\r\n                        </" +
                        "td>\r\n                        <td");

            WriteLiteral(" style=\"text-align:right;\"");

            WriteLiteral(">\r\n                            (<a");

            WriteLiteral(" href=\"https://play.google.com/store/apps/details?id=com.azure.authenticator" +
                        "\"");

            WriteLiteral(">Google Play</a> / <a");

            WriteLiteral(" href=\"https://apps.apple.com/us/app/microsoft-authenticator/id983156458\"");

            WriteLiteral(">App Store</a>)\r\n                        </td>\r\n                    </tr>\r\n" +
                        "                    <tr>\r\n                        <td>\r\n                     " +
                        "       <img");

            WriteAttribute("src", Tuple.Create(" src=\"", 2445), Tuple.Create("\"", 2474)
            
            #line 55 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 2451), Tuple.Create<System.Object, System.Int32>(Href("~/Content/img/Authy.png")
            
            #line 55 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                     , 2451), false)
);

            WriteLiteral(" class=\"margin-right-small\"");

            WriteLiteral(" style=\"width:30px;height:30px;\"");

            WriteLiteral(" />\r\n                        </td>\r\n                        <td");

            WriteLiteral(" style=\"width: 200px;text-align:left\"");

            WriteLiteral(">\r\n                            Authy\r\n                        </td>\r\n                " +
                        "        <td");

            WriteLiteral(" style=\"text-align:right;\"");

            WriteLiteral(">\r\n                            (<a");

            WriteLiteral(" href=\"https://play.google.com/store/apps/details?id=com.authy.authy\"");

            WriteLiteral(">Google Play</a> / <a");

            WriteLiteral(" href=\"https://apps.apple.com/us/app/authy/id494168017\"");

            WriteLiteral(">App Store</a>)\r\n                        </td>\r\n                    </tr>\r\n   " +
                        "             </table>\r\n            </td>            \r\n            <td");

            WriteLiteral(" style=\"text-align:center;vertical-align:middle;\"");

            WriteLiteral(">\r\n");

#line 63 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                
#line 64 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                 if (Model.UserProviderKey == Model.LoggedUser.UserProviderKey)
                {

#line default
#line hidden
            WriteLiteral("                    <i");

            WriteLiteral(" id=\"i_TOTPAuthenticator\"");

            WriteLiteral(" class=\"fas fa-power-off\"");

            WriteAttribute("style", Tuple.Create(" style=\"", 3306), Tuple.Create("\"", 3370)
            
            #line 66 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 3314), Tuple.Create("color:", 3314), true)
            
            #line 66 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 3320), Tuple.Create<System.Object, System.Int32>(Model.TOTPAuthenticatorTurnOn ? "red" : "green"
            
            #line 66 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                                                                                                , 3320), false)
);

            WriteLiteral("></i> ");

            WriteLiteral("<a");

            WriteLiteral(" id=\"a_TOTPAuthenticator\"");

            WriteLiteral(" href=\"javascript:ChangeTOTPAuthentication()\"");

            WriteLiteral(" >");

#line 66 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                                                                                          Write(Model.TOTPAuthenticatorTurnOn ? GlobalResources.Global.Deactivate : GlobalResources.Global.Activate);

#line default
#line hidden
            WriteLiteral("</a>\r\n");

#line 67 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                }

#line default
#line hidden
            WriteLiteral("            </td>\r\n        </tr>\r\n    </tbody>\r\n</table>\r\n\r\n<div");

            WriteLiteral(" id=\"dialog-user-TOTPAuthenticationDeactivate-confirm\"");

            WriteLiteral(" class=\"hidden\"");

            WriteAttribute("title", Tuple.Create(" title=\"", 3713), Tuple.Create("\"", 3804)
            
            #line 73 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 3721), Tuple.Create<System.Object, System.Int32>(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPDeactivateDialogTitle
            
            #line 73 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                                          , 3721), false)
);

            WriteLiteral(">\r\n    <div");

            WriteLiteral(" class=\"text-center\"");

            WriteLiteral(">\r\n        <p>");

#line 75 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
      Write(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPDeactivateDialogText);

#line default
#line hidden
            WriteLiteral("</p>\r\n    </div>\r\n</div>\r\n\r\n<div");

            WriteLiteral(" id=\"dialog-user-TOTPAuthenticationActivate-confirm\"");

            WriteLiteral(" class=\"hidden\"");

            WriteAttribute("title", Tuple.Create(" title=\"", 4031), Tuple.Create("\"", 4120)
            
            #line 81 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 4039), Tuple.Create<System.Object, System.Int32>(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPActivateDialogTitle
            
            #line 81 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                                        , 4039), false)
);

            WriteLiteral(">\r\n    <div");

            WriteLiteral(" class=\"text-center\"");

            WriteLiteral(">\r\n        <p>");

#line 83 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
      Write(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPActivateDialogText);

#line default
#line hidden
            WriteLiteral("</p>\r\n        <img");

            WriteAttribute("src", Tuple.Create(" src=\"", 4264), Tuple.Create("\"", 4310)
            
            #line 84 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 4270), Tuple.Create<System.Object, System.Int32>(Model.TOTPAuthenticationBarcodeImageUrl
            
            #line 84 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                           , 4270), false)
);

            WriteLiteral(" />\r\n        <p>");

#line 85 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
      Write(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPActivateDialogText1);

#line default
#line hidden
            WriteLiteral("</p>\r\n");

            WriteLiteral("        ");

#line 86 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
   Write(Html.TextBox("TOTPAuthenticationCode", null, new { required = "required", maxlength = 6, minlength = 6, autocomplete = "off" }));

#line default
#line hidden
            WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<div");

            WriteLiteral(" id=\"dialog-user-TOTPAuthenticationActivate-success\"");

            WriteLiteral(" class=\"hidden\"");

            WriteAttribute("title", Tuple.Create(" title=\"", 4643), Tuple.Create("\"", 4732)
            
            #line 90 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
, Tuple.Create(Tuple.Create("", 4651), Tuple.Create<System.Object, System.Int32>(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPActivateDialogTitle
            
            #line 90 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                                        , 4651), false)
);

            WriteLiteral(">\r\n    <div");

            WriteLiteral(" class=\"text-center\"");

            WriteLiteral(">\r\n        <i");

            WriteLiteral(" class=\"fas fa-lock fa-2x\"");

            WriteLiteral("></i>\r\n        <p>");

#line 92 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
      Write(LocalResources.Account._MultiFactorAuthentication.TOTPActivateDialogText);

#line default
#line hidden
            WriteLiteral("</p>    \r\n    </div>\r\n</div>\r\n\r\n<script");

            WriteLiteral(" type=\"text/javascript\"");

            WriteLiteral(">\r\n    $(document).ready(function () {\r\n    });\r\n\r\n    function ChangeTOTPAuth" +
                "entication() {\r\n        var TOTPAuthenticationEnabled = $(\'input[name=TOTPAuthen" +
                "ticatorTurnOn]\').val().toLowerCase() == \"true\";\r\n        var id = $(\'input[name=Us" +
                "erProviderKey]\').val();\r\n\r\n        if (TOTPAuthenticationEnabled)\r\n        {\r\n   " +
                "         $(\"#dialog-user-TOTPAuthenticationDeactivate-confirm\").dialog({\r\n            " +
                "    buttons: [\r\n                    {\r\n                        text: \"");

#line 110 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                          Write(Html.Raw(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPDeactivateDialogYes));

#line default
#line hidden
            WriteLiteral("\",\r\n                        click: function () {\r\n                            $." +
                "post(\r\n                                RQ_URL + \'/Account/DeactivateTOTPAuthenticati" +
                "on\',\r\n                                {\r\n                                    id:" +
                " id\r\n                                },\r\n                                function (" +
                "data) {\r\n                                },\r\n                                \"json\"\r\n     " +
                "                       )\r\n                                .fail(function (error) { al" +
                "ert(error.responseText); })\r\n                                .done(function () {\r\n " +
                "                                   $(\'input[name=\"TOTPAuthenticatorTurnOn\"]\').val(\'Fa" +
                "lse\');\r\n                                    $(\'#a_TOTPAuthenticator\').text(\'");

#line 123 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                               Write(GlobalResources.Global.Activate);

#line default
#line hidden
            WriteLiteral("\');\r\n                                    $(\'#i_TOTPAuthenticator\').css(\'color\'" +
                ", \'green\');\r\n                                })\r\n                                .alway" +
                "s(function () {\r\n                                });\r\n\r\n                            $(" +
                "this).dialog(\"close\");\r\n                        },\r\n                        style: " +
                "\"background:red;color:white;\"\r\n                    },\r\n                    {\r\n   " +
                "                     text: \"");

#line 135 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                          Write(GlobalResources.Global.Cancel);

#line default
#line hidden
            WriteLiteral("\",\r\n                        click: function () {\r\n                            $(this).dialog(\"close\");\r\n                        }\r\n                    }\r\n                ]\r\n            });\r\n\r\n            $(\"#dialog-user-TOTPAuthenticationDeactivate-confirm\").dialog(\"open\");\r\n        }\r\n        else\r\n        {\r\n            $(\'input[name=TOTPAuthenticationCode]\').val(\'\');\r\n\r\n            $(\"#dialog-user-TOTPAu" +
                "thenticationActivate-confirm\").dialog({\r\n                buttons: [\r\n                    {" +
                "\r\n                        text: \"");

#line 152 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                          Write(Html.Raw(LocalResources.Account._MultiFactorAuthentication.ConfirmTOTPActivateDialogYes));

#line default
#line hidden
            WriteLiteral("\",\r\n                        click: function () {\r\n                            var encr" +
                "yptedSecretKey = $(\'input[name=TOTPAuthenticationEncryptedSecretKey]\').val();\r\n     " +
                "                       var authenticationCode = $(\'input[name=TOTPAuthenticationCode" +
                "]\').val();\r\n\r\n                            $.post(\r\n                                RQ_" +
                "URL + \'/Account/ActivateTOTPAuthentication\',\r\n                                {\r\n  " +
                "                                  id: id,\r\n                                    authen" +
                "ticationCode: authenticationCode,\r\n                                    encryptedSecretK" +
                "ey: encryptedSecretKey\r\n                                },\r\n                            " +
                "    function (data) {\r\n                                },\r\n                               " +
                " \"json\"\r\n                            )\r\n                                .fail(function" +
                " (error) { alert(error.responseText); })\r\n                                .done(functio" +
                "n (result) {\r\n                                    if (!result.success) {\r\n             " +
                "                           alert(result.message);\r\n                                    }\r" +
                "\n                                    else {\r\n                                        $(\'" +
                "input[name=\"TOTPAuthenticatorTurnOn\"]\').val(\'True\');\r\n                              " +
                "          $(\'#a_TOTPAuthenticator\').text(\'");

#line 176 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                                                                   Write(GlobalResources.Global.Deactivate);

#line default
#line hidden
            WriteLiteral("\');\r\n                                        $(\'#i_TOTPAuthenticator\').css(\'colo" +
                "r\', \'red\');\r\n                                        $(\"#dialog-user-TOTPAuthentica" +
                "tionActivate-confirm\").dialog(\"close\");\r\n                                        Sho" +
                "wTOTPAuthenticationSucces();\r\n                                    }\r\n                 " +
                "               });\r\n                        },\r\n                        style: \"backg" +
                "round:green;color:white;\"\r\n                    },\r\n                    {\r\n      " +
                "                  text: \"");

#line 190 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                          Write(GlobalResources.Global.Cancel);

#line default
#line hidden
            WriteLiteral("\",\r\n                        click: function () {\r\n                            $(this).dialog(\"close\");\r\n                        }\r\n                    }\r\n                ]\r\n            });\r\n\r\n            $(\"#dialog-user-TOTPAuthenticationActivate-confirm\").dialog(\"open\");\r\n        }\r\n    }\r\n\r\n    function ShowTOTPAuthenticationSucces() {        \r\n        $(\"#dialog-user-" +
                "TOTPAuthenticationActivate-success\").dialog({\r\n                buttons: [              " +
                "      \r\n                    {\r\n                        text: \"");

#line 207 "..\..\Views\Account\_MultiFactorAuthentication.cshtml"
                          Write(GlobalResources.Global.OK);

#line default
#line hidden
            WriteLiteral("\",\r\n                        click: function () {\r\n                            $(this).dialog(\"close\");\r\n                        }\r\n                    }\r\n                ]\r\n            });\r\n\r\n        $(\"#dialog-user-TOTPAuthenticationActivate-success\").dialog(\"open\");\r\n    }\r\n\r\n    $(\"#dialog-user-TOTPAuthenticationDeactivate-confirm\").dialog({" +
                "\r\n        autoOpen: false,\r\n        modal: true,\r\n        resizable: false,\r\n        width" +
                ": \'auto\',\r\n    });\r\n\r\n    $(\"#dialog-user-TOTPAuthenticationActivate-confirm\").dialog" +
                "({\r\n        autoOpen: false,\r\n        modal: true,\r\n        resizable: false,\r\n       " +
                " width: \'auto\',\r\n    });\r\n\r\n    $(\"#dialog-user-TOTPAuthenticationActivate-success\").d" +
                "ialog({\r\n        autoOpen: false,\r\n        modal: true,\r\n        resizable: false,\r\n   " +
                "     width: 350,\r\n    });\r\n</script>");
        }
    }
}
#pragma warning restore 1591
