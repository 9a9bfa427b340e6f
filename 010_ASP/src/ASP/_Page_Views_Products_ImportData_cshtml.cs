/*
 * Renders the product import progress page with a heading, the product count in the file taken
 * from the model, an empty imported-count span, a spinner and a link back to the product list. The
 * embedded script then drives the import from the browser by posting the current index to the
 * ImportProductsCount action. Each reply's LastIndex updates the counter and becomes the next
 * request's index, until Result is -1, when the spinner hides and a success message appears.
 */
namespace ASP
{
    public class _Page_Views_Products_ImportData_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ProductImportTotalCountModel>
    {
        public _Page_Views_Products_ImportData_cshtml() { }
        protected global_asax ApplicationInstance
        {
            get
            {
                // Casts the running application to global_asax, so any other application type
                // throws InvalidCastException here.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            ViewBag.Title = LocalResources.Products.ImportData.ImportProducts;

            this.WriteLiteral("\r\n\r\n<div");

            this.WriteLiteral(" class=\"form-border\"");

            this.WriteLiteral(">\r\n    <h2>");
            this.Write(LocalResources.Products.ImportData.ImportProducts);

            this.WriteLiteral("</h2>\r\n    <div>\r\n");

            this.WriteLiteral("        ");
            this.Write(LocalResources.Products.ImportData.CountOfProductsInFile);

            this.WriteLiteral(": <strong>");
            this.Write(Model.TotalCount);

            this.WriteLiteral("</strong>\r\n    </div>\r\n    <div");

            this.WriteLiteral(" style=\"margin-bottom:10px;float:left;\"");

            this.WriteLiteral(">\r\n");

            this.WriteLiteral("        ");
            this.Write(LocalResources.Products.ImportData.CountOfImportedProducts);

            this.WriteLiteral(": <strong><span");

            this.WriteLiteral(" style=\"color:green;\"");

            // The script targets this id to show the latest LastIndex returned by the server.
            this.WriteLiteral(" id=\"Imported\"");

            this.WriteLiteral("></span></strong>\r\n    </div>\r\n    <div");

            // This spinner is hidden by the script only after the server reports Result -1.
            this.WriteLiteral(" class=\"loading-16\"");

            this.WriteLiteral(" style=\"float:left;\"");

            this.WriteLiteral("></div>\r\n    <div");

            this.WriteLiteral(" style=\"clear:both;\"");

            this.WriteLiteral("></div>\r\n    <div>\r\n");

            this.WriteLiteral("        ");
            this.Write(Html.ActionLink(LocalResources.Products.ImportData.Finished, "Index", new { Controller = "Products" }, new { @class = "btn btn-default" }));

            this.WriteLiteral("\r\n    </div>\r\n</div>\r\n<script>\r\n        $(document).ready(function () {\r\n            ShowInformation(\'");
            this.Write(LocalResources.Products.ImportData.ImportStarted);

            this.WriteLiteral("\');\r\n            importData();\r\n        });\r\n\r\n        var lastIndex = 0;\r\n\r\n        function importData() {\r\n            $.post(\r\n                  \'");
            this.Write(Url.Action("ImportProductsCount"));

            // Requests run one at a time because the next post is sent only from this success
            // callback. For example, the first post sends index 0; a reply with LastIndex 50 and
            // Result 3 shows 50 and posts index 50.
            this.WriteLiteral("\', { index: lastIndex },\r\n                  function (data) {\r\n                      HideInformation();\r\n                      lastIndex = data.LastIndex;\r\n                      $(\"#Imported\").text(lastIndex);\r\n                      if (data.Result != -1) {\r\n                          importData();\r\n                      }\r\n                      else {\r\n                          $(\".loading-16\").hide();\r\n                          ShowSuccess(\'");
            this.Write(LocalResources.Products.ImportData.ImportWasSuccess);

            // On a failed request the response text is alerted and importData is not called again,
            // so the import loop stops.
            this.WriteLiteral("\');\r\n                      }\r\n                  },\r\n                  \"json\"\r\n                  )\r\n                  .fail(function (error) { alert(error.responseText); });\r\n        }\r\n</script>\r\n");

        }
    }
}
