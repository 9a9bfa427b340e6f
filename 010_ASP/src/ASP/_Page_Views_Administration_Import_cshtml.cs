namespace ASP {
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    #line 1 "..\..\Views\_ViewImports.cshtml"
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    
    #line default
    
    #line 2 "..\..\Views\_ViewImports.cshtml"
    using RequestorWebMVC.Models.Administration;
    
    #line default
    
    #line 3 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    
    #line 4 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    
    #line 5 "..\..\Views\_ViewImports.cshtml"
    using RequestorWebMVC.Models.Shared;
    
    #line default
    
    #line 6 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    
    #line 7 "..\..\Views\_ViewImports.cshtml"
    using Requestor.Application.Core;
    
    #line default
    
    #line 8 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    
    #line 9 "..\..\Views\_ViewImports.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    
    #line 10 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    
    #line 11 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    
    #line 12 "..\..\Views\_ViewImports.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    
    #line 13 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    
    #line 14 "..\..\Views\_ViewImports.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    
    #line 15 "..\..\Views\_ViewImports.cshtml"
    using Requestor.Domain.Repository;
    
    #line default
    
    #line 16 "..\..\Views\_ViewImports.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    
    #line 17 "..\..\Views\_ViewImports.cshtml"
    using Requestor.IoC;
    
    #line default
    
    #line 18 "..\..\Views\_ViewImports.cshtml"
    
    #line default
    using System.IO;
    using System.Linq;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebPages.Razor", "3.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Administration/Import.cshtml")]
    public class _Page_Views_Administration_Import_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.Administration.ImportModel> {

        public _Page_Views_Administration_Import_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public override void Execute() {

#line 12 "..\..\Views\Administration\Import.cshtml"
  
    ViewBag.Title = "Import";
    Layout = "~/Views/Shared/_Layout.cshtml";


#line default
#line hidden
WriteLiteral("\r\n\r\n");

 DefineSection("head", () => {
WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 176), Tuple.Create("\"", 227)

#line 99 "..\..\Views\Administration\Import.cshtml"
, Tuple.Create(Tuple.Create("", 182), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-Import.js")

#line default
#line hidden
, 182), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n\r\n    <style");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(">\r\n        #upload-status { border: 1px solid black; width: 100%; height: 5px; margi" +
"n-top: 10px; margin-bottom: 10px; }\r\n        #up-progress { background: #74C0D2" +
"; height: 100%; width: 0%; }\r\n\r\n        #upload-status-text\r\n        {\r\n       " +
"     text-align: center;\r\n            margin: 5px;\r\n        }\r\n        ol#o" +
"lSteps\r\n        {\r\n            list-style-type: decimal;\r\n        }\r\n        li" +
"\r\n        {\r\n            color: silver;\r\n        }\r\n        li.valid\r\n        {" +
"\r\n            color: green;\r\n        }\r\n        li.valid li\r\n        {\r\n        " +
"    color: gray;\r\n        }\r\n        li.error\r\n        {\r\n            font-weight" +
": bold;\r\n            color: red;\r\n        }\r\n        li.checking\r\n        {\r\n    " +
"        font-weight: bold;\r\n            color: black;\r\n        }\r\n\r\n        li sp" +
"an.info\r\n        {\r\n            font-weight: normal;\r\n        }\r\n\r\n        #tbEr" +
"rors\r\n        {\r\n            border: 1px solid red;\r\n            width: 100%;\r" +
"\n            height: 200px;\r\n        }\r\n\r\n        #divErrors\r\n        {\r\n      " +
"      margin-top: 10px;\r\n            margin-bottom: 20px;\r\n        }\r\n\r\n\r\n    </s" +
"tyle>\r\n");
});

WriteLiteral("\r\n<section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\t<div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\r\n        <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">");

#line 151 "..\..\Views\Administration\Import.cshtml"
                          Write(Html.ActionLink("Download sample XML", "Import", new { sample = "sample" }));

#line default
#line hidden
WriteLiteral("</div>\r\n\r\n        <h2>Import data from XML</h2>\r\n\r\n        <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">\r\n            <p>\r\n                <em>We strongly recommend to make a datab" +
"ase backup before processing the import.</em>\r\n            </p>\r\n        </" +
"div>\r\n\r\n        <div>\r\n            <input");

WriteLiteral(" id=\"identifierForAsyncAttachments\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1931), Tuple.Create("\"", 1975)
            
            #line 164 "..\..\Views\Administration\Import.cshtml"
, Tuple.Create(Tuple.Create("", 1939), Tuple.Create<System.Object, System.Int32>(Model.IdentifierForAsyncAttachments
            
            #line default
            #line hidden
, 1939), false)
);

WriteLiteral(" />\r\n\r\n            <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(">Select file and import</a>\r\n            <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral("></div>\r\n\r\n            <div");

WriteLiteral(" id=\"upload-status\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"up-progress\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" id=\"upload-status-text\"");

WriteLiteral("><strong");

WriteLiteral(" id=\"lbUploadFileSize\"");

WriteLiteral("></strong> (<span");

WriteLiteral(" id=\"lbUploadPercentage\"");

WriteLiteral("></span> %)</div>\r\n            </div>\r\n\r\n\r\n            <br />\r\n\r\n   " +
"         <div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n            </div>\r\n\r\n\r\n\t        <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n        </div>            \r\n            \r\n\r\n        <div>\r\n     " +
"       <ol");

WriteLiteral(" id=\"olSteps\"");

WriteLiteral(">\r\n                <li>Uploading import file</li>\r\n                <li>Analy" +
"zing XML file\r\n                    <ul");

WriteLiteral(" id=\"ulAnalyzing\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                        <li>Users: <span");

WriteLiteral(" id=\"lbUsers\"");

WriteLiteral("></span></li>\r\n                        <li>Customers: <span");

WriteLiteral(" id=\"lbCustomers\"");

WriteLiteral("></span></li>\r\n                        <li>Internal groups: <span");

WriteLiteral(" id=\"lbInternalGroups\"");

WriteLiteral("></span></li>\r\n                        <li>Operator groups: <span");

WriteLiteral(" id=\"lbOperatorGroups\"");

WriteLiteral("></span></li>\r\n                        <li>Departments and Services: <span");

WriteLiteral(" id=\"lbServices\"");

WriteLiteral("></span></li>\r\n                        <li>Tickets: <span");

WriteLiteral(" id=\"lbTickets\"");

WriteLiteral("></span></li>\r\n                        <li>Messages: <span");

WriteLiteral(" id=\"lbTicketMessages\"");

WriteLiteral("></span></li>\r\n                    </ul>\r\n                </li>\r\n         " +
"       <li>Checking data integration</li>\r\n                <li>Importing data" +
" <span");

WriteLiteral(" id=\"lbImporting\"");

WriteLiteral(" class=\"hidden info\"");

WriteLiteral("></span></li>\r\n                <li");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" id=\"liComplete\"");

WriteLiteral(">Complete</li>\r\n            </ol>            \r\n        </div>\r\n\r\n        <" +
"div");

WriteLiteral(" id=\"doNotCloseBrowser\"");

WriteLiteral(" class=\"info hidden\"");

WriteLiteral(">\r\n            <em>Please do not close the browser during the data is being impo" +
"rted.</em>\r\n            <br />\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" id=\"divErrors\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n            <textarea");

WriteLiteral(" id=\"tbErrors\"");

WriteLiteral("></textarea>\r\n        </div>\r\n\r\n\r\n\t</div>        \r\n</section>\r\n\r\n\r\n\r\n<d" +
"iv");

WriteLiteral(" id=\"dialog-confirm-import\"");

WriteLiteral(" title=\"Process import\"");

WriteLiteral(" > \r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>The data have passed through all the tests and they are ready to import. D" +
"o you really want to import them right now?</p> \r\n</div> ");

        }
    }
}
