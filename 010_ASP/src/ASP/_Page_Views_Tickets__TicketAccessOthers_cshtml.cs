/*
 * Renders the users in Model.AccessOthers as a column of links, each carrying the user's provider
 * key in a data-userproviderkey attribute and showing the last-name-first name. Write HTML-encodes
 * each value, while WriteLiteral emits markup as is.
 */
using System.Web.Mvc;
using Requestor.Application.Core.Users;

namespace ASP
{
    public class _Page_Views_Tickets__TicketAccessOthers_cshtml : WebViewPage<RequestorWebMVC.Models.TicketViewUserAccessModel>
    {
        public override void Execute()
        {
            WriteLiteral("<div>\r\n");
            foreach (MembershipUserR user in Model.AccessOthers)
            {
                WriteLiteral("        <div>\r\n");
                // Each user sits in a fixed-width, left-floated box; the empty "clear" div at the
                // end lets later content start below these floats.
                WriteLiteral("            <div style=\"float:left;width: 200px;margin-right:10px;\">\r\n");
                WriteLiteral("                <a href=\"javascript:void(0);\" class=\"user-info\" data-userproviderkey=\"");
                Write(user.UserProviderKey);
                WriteLiteral("\"");
                // The title tooltip is emitted only when FullName is non-null; otherwise the
                // anchor has no title attribute.
                if (user.FullName != null)
                {
                    WriteLiteral(" title=\"");
                    Write(user.FullName);
                    WriteLiteral("\"");
                }
                WriteLiteral(">\r\n");
                WriteLiteral("                    ");
                Write(user.FullName_LastNameFirst);
                WriteLiteral("\r\n                </a>\r\n            </div>\r\n        </div>\r\n");
            }
            WriteLiteral("</div>\r\n<div class=\"clear\">\r\n\r\n</div>");
        }
    }
}
