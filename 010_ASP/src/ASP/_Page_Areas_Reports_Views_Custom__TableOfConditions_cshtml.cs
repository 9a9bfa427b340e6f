/*
 * Renders the condition editor of a report. A ReportModel's Conjunction conditions appear under
 * the "meet all" label and its Disjunction conditions under the "meet any" label. Each set is
 * shown in its own table, ending in a row with an add-condition link.
 */
#pragma warning disable 1591

namespace ASP
{
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Requestor;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using RequestorLicense;
    using RequestorWebMVC;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    
    /// <summary>
    /// The page is strongly typed to ReportModel, so the EditorFor lambdas below resolve against
    /// its Conjunction and Disjunction members.
    /// </summary>
    public class _Page_Areas_Reports_Views_Custom__TableOfConditions_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ReportModel>
    {
        public _Page_Areas_Reports_Views_Custom__TableOfConditions_cshtml()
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
WriteLiteral("\r\n<div>\r\n");

WriteLiteral("    ");

   // Html.Raw writes the localized label without HTML encoding, so markup in the resource text
   // renders as markup.
   Write(Html.Raw(LocalResources.Views.Detail.MeetAll));

WriteLiteral(":\r\n</div>\r\n\r\n<table");

WriteLiteral(" class=\"filter-ticket-rule-table\"");

WriteLiteral(">\r\n                \r\n");

WriteLiteral("    ");

   // EditorFor renders the editor template that matches the Conjunction property's type inside the
   // table, ahead of the add row. Field names follow the property path, so posted values bind back
   // to Conjunction.
   Write(Html.EditorFor(m => m.Conjunction));

WriteLiteral("\r\n\r\n    <tr");

WriteLiteral(" class=\"add-item-Conjunction\"");

WriteLiteral(">\r\n        <td");

WriteLiteral(" colspan=\"3\"");

WriteLiteral(" style=\"padding-top: 10px;\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" id=\"aAddConditionAnd\"");

WriteLiteral(" class=\"add-icon\"");

// The javascript:void(0) href keeps a click from navigating, so the link works only through script
// bound to its id, aAddConditionAnd, or to its row class.
WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

                                                                                 Write(LocalResources.Views.Detail.AddCondition);

WriteLiteral("</a>\r\n        </td>\r\n    </tr>\r\n</table>\r\n\r\n<br />\r\n\r\n<div>\r\n");

WriteLiteral("    ");

   Write(Html.Raw(LocalResources.Views.Detail.MeetAny));

WriteLiteral(":\r\n</div>\r\n<table");

WriteLiteral(" class=\"filter-ticket-rule-table\"");

WriteLiteral(">\r\n\r\n");

WriteLiteral("    ");

   // Same layout as the conjunction table, but bound to Disjunction and ending in the link with id
   // aAddConditionOr.
   Write(Html.EditorFor(m => m.Disjunction));

WriteLiteral("\r\n\r\n    <tr");

WriteLiteral(" class=\"add-item-Disjunction\"");

WriteLiteral(">\r\n        <td");

WriteLiteral(" colspan=\"3\"");

WriteLiteral(" style=\"padding-top: 10px;\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" id=\"aAddConditionOr\"");

WriteLiteral(" class=\"add-icon\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

                                                                                 Write(LocalResources.Views.Detail.AddCondition);

WriteLiteral("</a>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");

        }
    }
}
#pragma warning restore 1591
