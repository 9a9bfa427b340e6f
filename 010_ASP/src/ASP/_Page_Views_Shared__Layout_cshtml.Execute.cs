namespace ASP
{
    using System.Collections.Generic;
    using System.Web.WebPages;
    using Requestor.Domain.Model.OperationMessages;
    using RequestorWebMVC;

    /// <summary>
    /// The page body of the site layout (~/Views/Shared/_Layout.cshtml), whose markup is not in the
    /// first commit (only its helper members, in _Page_Views_Shared__Layout_cshtml.cs, are): it checks the licence of the
    /// signed-in user, then writes the page around the view, with the title the view sets
    /// (ViewBag.Title), the messages kept for the user (TempData["OperationMessages"]) and the "head"
    /// and "vmhead" sections the views define.
    /// </summary>
    [PageVirtualPath("~/Views/Shared/_Layout.cshtml")]
    public partial class _Page_Views_Shared__Layout_cshtml
    {
        public override void Execute()
        {
            CheckLicense();

            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta charset=\"utf-8\" />\r\n    <title>");
            Write(ViewBag.Title);
            WriteLiteral("</title>\r\n");
            Write(RenderSection("head", false));
            Write(RenderSection("vmhead", false));
            WriteLiteral("</head>\r\n<body>\r\n");
            // The messages that SharedStuff.ShowMessage keeps for the next page, e.g. after a redirect.
            var messages = TempData[SharedStuff.MessagesKey] as List<OperationMessage>;
            if (messages != null)
            {
                foreach (var message in messages)
                {
                    WriteLiteral("<div class=\"operation-message\" data-type=\"");
                    Write(message.Type);
                    WriteLiteral("\">");
                    Write(message.Message);
                    WriteLiteral("</div>\r\n");
                }
            }
            Write(RenderBody());
            WriteLiteral("\r\n</body>\r\n</html>\r\n");
        }
    }
}
