/*
 * Renders the third step of a user import: a page that asks the server to check the uploaded data,
 * then lets the user go back to file selection or start the import. Execute first stores a
 * localized title in ViewBag through a dynamic call site and reads it back for the heading. It
 * then writes the markup and an inline script. On page load the script posts to the
 * CheckDataIntegrity action, shows either an error list or a success notice depending on the
 * reply, and turns the Import button on or off to match. The call sites live in the nested static
 * CallSites class and are created the first time they are needed.
 */
namespace ASP {
    using RequestorWebMVC;
    
    
    public class _Page_Views_Account_CheckImportData_cshtml : System.Web.Mvc.WebViewPage<object> {
        
        public _Page_Views_Account_CheckImportData_cshtml() {
        }
        
        /// <summary>
        /// Casts the running HttpApplication to global_asax; the cast throws if the application
        /// object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute() {
// ViewBag is dynamic, so setting Title goes through a SetMember call site that is built only while
// the static field is still null and reused on every later request; the value argument is bound by
// its compile-time type, string, and the receiver by its runtime type.
if (_Page_Views_Account_CheckImportData_cshtml.CallSites.SetTitle != null) {
} else _Page_Views_Account_CheckImportData_cshtml.CallSites.SetTitle = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.SetMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, "Title", typeof(_Page_Views_Account_CheckImportData_cshtml), ((System.Collections.Generic.IEnumerable<Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo>)(new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] {
Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null)}))));
// Sets ViewBag.Title to the localized check title, so the heading below and any layout can read it
// back.
_Page_Views_Account_CheckImportData_cshtml.CallSites.SetTitle.Target(_Page_Views_Account_CheckImportData_cshtml.CallSites.SetTitle, base.ViewBag, LocalResources.Account.CheckData.CheckDataTitle);

WriteLiteral("\r\n\r\n<div");

            WriteLiteral(" class=\"form-border\"");

            WriteLiteral(">\r\n    <div");

            WriteLiteral(" class=\"right\"");

            WriteLiteral(">\r\n");

            WriteLiteral("        ");

            // Write HTML-encodes the resource text, unlike WriteLiteral, which emits its markup
            // unchanged.
            Write(LocalResources.Account.CheckData.Step3);

            WriteLiteral("\r\n    </div>\r\n    <h2>");

// Write has to be invoked dynamically because the value read from ViewBag is dynamic; the page
// argument keeps its compile-time type, the overload is picked from the runtime type of the title,
// and the result is discarded.
if (_Page_Views_Account_CheckImportData_cshtml.CallSites.WriteDynamic != null) {
} else _Page_Views_Account_CheckImportData_cshtml.CallSites.WriteDynamic = System.Runtime.CompilerServices.CallSite<System.Action<System.Runtime.CompilerServices.CallSite, _Page_Views_Account_CheckImportData_cshtml, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember((Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.InvokeSimpleName | Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ResultDiscarded), "Write", null, typeof(_Page_Views_Account_CheckImportData_cshtml), ((System.Collections.Generic.IEnumerable<Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo>)(new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] {
Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null),
Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}))));
// Target, site and receiver are captured before the title is read, so the dynamic call receives
// its arguments in the delegate's order: site, page, value.
System.Action<System.Runtime.CompilerServices.CallSite, _Page_Views_Account_CheckImportData_cshtml, object> writeTarget = _Page_Views_Account_CheckImportData_cshtml.CallSites.WriteDynamic.Target;
System.Runtime.CompilerServices.CallSite<System.Action<System.Runtime.CompilerServices.CallSite, _Page_Views_Account_CheckImportData_cshtml, object>> writeSite = _Page_Views_Account_CheckImportData_cshtml.CallSites.WriteDynamic;
_Page_Views_Account_CheckImportData_cshtml page = this;
// Reads ViewBag.Title back through a separate GetMember site; with the value set above, this
// yields the localized check title.
if (_Page_Views_Account_CheckImportData_cshtml.CallSites.GetTitle != null) {
} else _Page_Views_Account_CheckImportData_cshtml.CallSites.GetTitle = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, "Title", typeof(_Page_Views_Account_CheckImportData_cshtml), ((System.Collections.Generic.IEnumerable<Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo>)(new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] {
Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}))));
writeTarget(writeSite, page, _Page_Views_Account_CheckImportData_cshtml.CallSites.GetTitle.Target(_Page_Views_Account_CheckImportData_cshtml.CallSites.GetTitle, base.ViewBag));

            WriteLiteral("</h2>\r\n\r\n    <section");

            WriteLiteral(" id=\"ErrorsDiv\"");

            WriteLiteral(" class=\"alert error\"");

            WriteLiteral(">\r\n");

            WriteLiteral("        ");

            Write(LocalResources.Account.CheckData.Errors);

            // The script fills this textarea with the server's reply when the check does not
            // return "ok".
            WriteLiteral(":\r\n        <textarea");

            WriteLiteral(" id=\"Errors\"");

            WriteLiteral(" style=\"width:100%;\"");

            WriteLiteral(" rows=\"10\"");

            WriteLiteral("></textarea>\r\n    </section>\r\n    <section");

            WriteLiteral(" id=\"Success\"");

            WriteLiteral(" class=\"alert ok do-not-hide\"");

            WriteLiteral(">\r\n");

            WriteLiteral("        ");

            Write(LocalResources.Account.CheckData.CheckDataWasSuccess);

            WriteLiteral("\r\n    </section>\r\n    <div>\r\n");

            WriteLiteral("        ");

            // Renders a button-styled link to the ImportUsers action of the Account controller,
            // for going back to choose another file.
            Write(System.Web.Mvc.Html.LinkExtensions.ActionLink(base.Html, LocalResources.Account.CheckData.BackToSelectFile, "ImportUsers", new {
            controller = "Account"
        }, new {
            @class = "btn btn-default"
        }));

            WriteLiteral("\r\n        <button");

            WriteLiteral(" type=\"button\"");

            WriteLiteral(" class=\"btn btn-default\"");

            // The Import button starts disabled, and the script enables it only after the check
            // returns "ok"; clicking it then navigates to the ImportData action.
            WriteLiteral(" disabled=\"disabled\"");

            WriteLiteral(" id=\"ImportData\"");

            WriteLiteral(" onclick=\"redirectToImportData();\"");

            WriteLiteral(">");

            Write(LocalResources.Account.CheckData.Import);

            // On document ready both result sections are hidden before createData starts the
            // check, so neither message shows while the request is pending.
            WriteLiteral("</button>\r\n    </div>\r\n</div>\r\n        <script>\r\n            $(document).ready(function () {\r\n                $(\"#ErrorsDiv\").hide();\r\n                $(\"#Success\").hide();\r\n                createData();\r\n            });\r\n\r\n            function redirectToImportData()\r\n            {\r\n                window.location = \'");

            // Url.Action without a controller name resolves against the current route's
            // controller; the URL is placed inside a single-quoted JavaScript string.
            Write(Url.Action("ImportData"));

            WriteLiteral("\';\r\n            }\r\n\r\n            var lastIndex = 0;\r\n\r\n            function createData() {\r\n                OnAjaxBegin(\"");

            Write(LocalResources.Account.CheckData.CheckingDataPleaseWaiting);

            // The post has no body. Because "json" is passed as the data type, jQuery parses the
            // reply, so the server must send the JSON string "ok" for success; any other value,
            // such as an error message string, goes into the textarea, and a reply that is not
            // valid JSON goes to the fail handler.
            WriteLiteral("\");\r\n                $.post(\r\n                      \'");

            Write(Url.Action("CheckDataIntegrity"));

            // OnAjaxComplete runs after either branch of the success callback, while the fail
            // handler only alerts the response text.
            WriteLiteral("\', null,\r\n                      function (data) {\r\n                          if (data != \"ok\") {\r\n                              $(\"#Errors\").val(data);\r\n                              $(\"#ErrorsDiv\").show();\r\n                              $(\"#Success\").hide();\r\n                              $(\"#ImportData\").attr(\'disabled\', true);\r\n                          }\r\n                          else\r\n                          {\r\n                              $(\"#ErrorsDiv\").hide();\r\n                              $(\"#Success\").show();\r\n                              $(\"#ImportData\").attr(\'disabled\', false);\r\n                          }\r\n                          OnAjaxComplete();\r\n                          //alert(data);\r\n                      },\r\n                      \"json\"\r\n                      )\r\n                      .fail(function (error) { alert(error.responseText); });\r\n            }\r\n        </script>\r\n");

        }
        /// <summary>
        /// Holds the three call sites as static fields, so they are shared by every instance of
        /// this page and across requests.
        /// </summary>
        private static class CallSites {
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, string, object>> SetTitle;
            
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, object>> GetTitle;
            
            public static System.Runtime.CompilerServices.CallSite<System.Action<System.Runtime.CompilerServices.CallSite, _Page_Views_Account_CheckImportData_cshtml, object>> WriteDynamic;
        }
    }
}
#pragma warning restore 1591
