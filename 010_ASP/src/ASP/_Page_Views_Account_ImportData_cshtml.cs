/*
 * Renders the user import progress page: it shows the model's total user count, an empty
 * "Imported" counter, a spinner and a link back to the Account Users action. The page's script
 * then calls the ImportUsersCount action over and over, sending the last index it got back, and
 * updates the counter after each reply. It stops when a reply's Result is -1, then hides the
 * spinner and shows the completion message.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Runtime.Versioning;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;

    public class _Page_Views_Account_ImportData_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ImportUserDataModel>
    {
        public _Page_Views_Account_ImportData_cshtml()
        {
        }

        /// <summary>
        /// Casts the current request's application object to global_asax, so the cast throws if the
        /// application is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        public override void Execute()
        {
            // The title resource goes into ViewBag and is also written below as the heading.
            ViewBag.Title = LocalResources.Account.ImportUsers.ImportUsersTitle;

            WriteLiteral("\r\n\r\n<div class=\"form-border\">\r\n    <h2>");
            Write(LocalResources.Account.ImportUsers.ImportUsersTitle);
            WriteLiteral("</h2>\r\n    <div>\r\n        ");
            Write(LocalResources.Account.ImportUsers.TotalCountOfUsers);
            WriteLiteral(": <strong>");
            // Model must be non-null here because TotalCount is read directly.
            Write(Model.TotalCount);
            WriteLiteral("</strong>\r\n    </div>\r\n    <div style=\"margin-bottom:10px;float:left;\">\r\n        ");
            Write(LocalResources.Account.ImportUsers.CountOfImportedUsers);
            // The "Imported" span starts empty and only the script fills it; the loading-16
            // spinner stays visible until the script hides it on completion.
            WriteLiteral(": <strong><span style=\"color:green;\" id=\"Imported\"></span></strong>\r\n    </div>\r\n"
                + "    <div class=\"loading-16\" style=\"float:left;\"></div>\r\n"
                + "    <div style=\"clear:both;\"></div>\r\n    <div>\r\n        ");
            Write(Html.ActionLink(LocalResources.Account.ImportUsers.BackToUsers, "Users", new { Controller = "Account" }, new { @class = "btn btn-default" }));
            WriteLiteral("\r\n    </div>\r\n</div>\r\n    <script>\r\n        $(document).ready(function () {\r\n            ShowInformation('");
            Write(LocalResources.Account.ImportUsers.ImportStarting);
            // lastIndex starts at 0 and is replaced by each reply's LastIndex, which is then
            // posted on the next call, so each request carries on from the previous one. For
            // example, replies of 50, then 100, then Result -1 show 50, then 100, and then stop.
            WriteLiteral("');\r\n            importData();\r\n        });\r\n\r\n        var lastIndex = 0;\r\n\r\n"
                + "        function importData() {\r\n            $.post(\r\n                  '");
            Write(Url.Action("ImportUsersCount"));
            // The next call is made only inside the success callback, so at most one request is
            // pending at a time; .fail shows the error but does not retry, so an error ends the
            // import loop.
            WriteLiteral("', { index: lastIndex },\r\n"
                + "                  function (data) {\r\n"
                + "                      HideInformation();\r\n"
                + "                      lastIndex = data.LastIndex;\r\n"
                + "                      $(\"#Imported\").text(lastIndex);\r\n"
                + "                      if (data.Result != -1) {\r\n"
                + "                          importData();\r\n"
                + "                      }\r\n"
                + "                      else {\r\n"
                + "                          $(\".loading-16\").hide();\r\n"
                + "                          ShowSuccess('");
            Write(LocalResources.Account.ImportUsers.ImportIsComplet);
            WriteLiteral("');\r\n"
                + "                      }\r\n"
                + "                  },\r\n"
                + "                  \"json\"\r\n"
                + "                  )\r\n"
                + "                  .fail(function (error) { alert(error.responseText); });\r\n"
                + "        }\r\n"
                + "    </script>\r\n");
        }
    }
}
