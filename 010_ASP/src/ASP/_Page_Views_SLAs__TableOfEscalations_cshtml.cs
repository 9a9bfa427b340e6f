/*
 * Renders the escalation table of an SLA edit form from an SlaModel: a header row with inputs for
 * adding an escalation, then one body row per existing escalation, or a single placeholder row
 * when there are none. Each existing row holds two views side by side: a readonly div with
 * formatted text, and a hidden editable div with dropdowns and hidden inputs prefilled with that
 * row's stored values. The row's zero-based position i ties them together: it is written to
 * data-index and passed to the EditEscalation, DeleteEscalation, SaveEscalation and
 * CancelEditEscalation script functions named in the links. Execute writes everything in one pass,
 * so the order of the Write calls is the order of the HTML.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.ComponentModel.DataAnnotations;
    using System.IO;
    using System.Net.Http;
    using System.Net.Mail;
    using System.Security.Cryptography;
    using System.Security.Claims;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.Http;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Newtonsoft.Json;
    using Requestor;
    using Requestor.Application.Core;
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Core.Users;
    using Requestor.Application.Core.Utils;
    using Requestor.Application.Security;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using RequestorWebMVC;
    using RequestorWebMVC.Areas.Admin.Models;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;

    /// <summary>
    /// The page is typed to SlaModel, whose Escalations list and two item lists feed both the add
    /// row and every edit row.
    /// </summary>
    public class _Page_Views_SLAs__TableOfEscalations_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.SlaModel>
    {
        public _Page_Views_SLAs__TableOfEscalations_cshtml()
        {
        }
        /// <summary>
        /// Casts the running application object to global_asax, so an application of any other type
        /// makes this getter throw InvalidCastException.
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

WriteLiteral("\r\n<table");

WriteLiteral(" id=\"tableOfEscalations\"");

WriteLiteral(" class=\"editable full-width\"");

// The first header cell is left empty because that column holds each row's visible sequence
// number.
WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th></th>\r\n            <th>");

      Write(LocalResources.SLAs._TableOfEscalations.WhenToEscalate);

WriteLiteral("</th>\r\n            <th>");

      Write(LocalResources.SLAs._TableOfEscalations.NotifyOperators);

WriteLiteral("</th>\r\n            <th");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">");

           Write(GlobalResources.Global.Actions);

// The add row sits inside thead with data-index -1, which keeps it apart from real escalation
// rows, whose indexes start at 0.
WriteLiteral("</th>\r\n        </tr>\r\n        <tr");

WriteLiteral(" class=\"tr-new tr-edit\"");

WriteLiteral(" data-index=\"-1\"");

WriteLiteral(">\r\n            <td>\r\n            </td>\r\n            <td");

WriteLiteral(" style=\"width: 33%;\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

           // The add row's timing choice is bound to EscalationImmediatelyBeforeAfterAdd, separate
           // from the Temp property used by edit rows.
           Write(Html.DropDownListFor(m => m.EscalationImmediatelyBeforeAfterAdd, Model.EscalationImmediatelyBeforeAfterItems, new { id = "ddlEscalationImmediatelyBeforeAfter", style = "min-width: 200px;" }));

WriteLiteral("\r\n                <span");

WriteLiteral(" id=\"spanEscalationTimeOut\"");

// The add row's timeout span always starts hidden, whatever the dropdown's initial selection. In
// existing rows, the stored choice decides this.
WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" id=\"tbEscalationTimeOut\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"min-width: 90px; width: 90px;\"");

WriteLiteral(" /> \r\n                    <span");

WriteLiteral(" id=\"spanEscalationTimeOutFormat\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

                                                                           Write(LocalResources.SLAs._TableOfEscalations.TimeoutError);

// The hard-coded hint after the error span shows the expected timeout text in days, hours and
// minutes, the format TimeSpan2Text also produces for existing rows.
WriteLiteral("</span>\r\n                    (např. 1d 2h 30m)                \r\n                </spa" +
"n>\r\n            </td>\r\n            <td");

WriteLiteral(" style=\"width: 50%;\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

           // A multi-select for the users to notify, marked searchable and bound to
           // EscalateToUsersAdd.
           Write(Html.DropDownListFor(m => m.EscalateToUsersAdd, Model.EscalationToUsersItems, new { id = "ddlEscalateToUsersAdd", style = "width: 100%;", @class = "searchable", multiple = "multiple" }));

WriteLiteral("\r\n                <span");

WriteLiteral(" id=\"spanEscalateToUsersError\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

                                                                              Write(LocalResources.SLAs._TableOfEscalations.EscalateToUsersError);

WriteLiteral("</span>\r\n            </td>\r\n            <td");

WriteLiteral(" class=\"actions center\"");

WriteLiteral(">\r\n                <button");

WriteLiteral(" id=\"btAddEscalation\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"button-blue small\"");

WriteLiteral(">");

                                                  Write(GlobalResources.Global.Add);

WriteLiteral("</button>\r\n            </td>\r\n        </tr>\r\n    </thead>\r\n    <tbody");

WriteLiteral(" id=\"tableBodyOfEscalations\"");

WriteLiteral(">\r\n");

// Escalations must not be null, because Count is read from it directly.
if (Model.Escalations.Count > 0)
    {
        // i counts rendered rows from 0. For example, the third escalation gets data-index 2 and
        // shows number 3 (i + 1).
        int i = 0;
        foreach (var item in Model.Escalations)
        {
            

WriteLiteral("            <tr");

WriteLiteral(" class=\"escalation-item\"");

WriteLiteral(" data-index=\"");

                                           Write(i);

WriteLiteral("\"");

WriteLiteral(">\r\n                <td");

WriteLiteral(" style=\"vertical-align: middle;\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"escalation-number\"");

WriteLiteral(">");

                                     Write(i + 1);

WriteLiteral("</div>\r\n                    <input");

// The hidden id is written as an empty string when SlaEscalationId has no value. Otherwise it is
// the id's text.
WriteAttribute("value", Tuple.Create(" value=\"", 2237), Tuple.Create("\"", 2327)
, Tuple.Create(Tuple.Create("", 2245), Tuple.Create<System.Object, System.Int32>((item.SlaEscalationId.HasValue ? item.SlaEscalationId.ToString() : ""), 2245), false)
);

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"hiddenSlaEscalationId\"");

WriteLiteral(" />                    \r\n                </td>\r\n\r\n                <td>\r\n   " +
"                 <div");

WriteLiteral(" class=\"readonly\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

                   // The readonly view shows the localized text of the enum value, followed by the
                   // timeout when one applies.
                   Write(Requestor.Application.Core.Localization.Languages.GetText(item.ImmediatelyBeforeAfter));

WriteLiteral("\r\n");

                        // A timeout is shown only for choices other than Immediately. Html.Raw
                        // writes the result of TimeSpan2Html without HTML encoding.
                        if (item.ImmediatelyBeforeAfter != ImmediatelyBeforeAfterEnum.Immediately)
                        {
                   Write(Html.Raw(StringUtils.TimeSpan2Html(item.TimeOut)));

                        }

WriteLiteral("                    </div>\r\n                    <div");

WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

                   // Every row's dropdown is bound to the same
                   // EscalationImmediatelyBeforeAfterTemp property, so all rows render the same
                   // selection. The row's own choice is kept in the hidden input that follows.
                   Write(Html.DropDownListFor(m => m.EscalationImmediatelyBeforeAfterTemp, Model.EscalationImmediatelyBeforeAfterItems, new { id = "ddlEscalationImmediatelyBeforeAfter", style = "min-width: 200px;" }));

WriteLiteral("\r\n                        <input");

WriteLiteral(" type=\"hidden\"");

// Casting to int writes the enum's numeric value rather than its name.
WriteAttribute("value", Tuple.Create(" value=\"", 3182), Tuple.Create("\"", 3231)
, Tuple.Create(Tuple.Create("", 3190), Tuple.Create<System.Object, System.Int32>((int)item.ImmediatelyBeforeAfter, 3190), false)
);

WriteLiteral(" class=\"ddlEscalationImmediatelyBeforeAfter\"");

WriteLiteral(" />\r\n\r\n                        <span");

// The class is built from "spanEscalationTimeOut" plus "hidden" when the stored choice is
// Immediately, so the timeout box appears only for timed escalations.
WriteAttribute("class", Tuple.Create(" class=\"", 3312), Tuple.Create("\"", 3459)
            , Tuple.Create(Tuple.Create("", 3320), Tuple.Create("spanEscalationTimeOut", 3320), true)
            , Tuple.Create(Tuple.Create(" ", 3341), Tuple.Create<System.Object, System.Int32>((item.ImmediatelyBeforeAfter == ImmediatelyBeforeAfterEnum.Immediately ? "hidden" : ""), 3342), false)
            );

WriteLiteral(">\r\n                            <input");

WriteLiteral(" class=\"tbEscalationTimeOut\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"min-width: 90px; width: 90px;\"");

// The visible box holds the stored timeout as editable text produced by TimeSpan2Text.
WriteAttribute("value", Tuple.Create(" value=\"", 3575), Tuple.Create("\"", 3662)
, Tuple.Create(Tuple.Create("", 3583), Tuple.Create<System.Object, System.Int32>(StringUtils.TimeSpan2Text(item.TimeOut), 3583), false)
);

WriteLiteral(" /> \r\n                            <span");

WriteLiteral(" class=\"valid-error hidden spanEscalationTimeOutFormat\"");

WriteLiteral(">");

                                                                                   Write(LocalResources.SLAs._TableOfEscalations.TimeoutError);

WriteLiteral("</span>\r\n                            <input");

WriteLiteral(" type=\"hidden\"");

// A hidden input repeats the same timeout text and shares the tbEscalationTimeOut class with the
// visible box above.
WriteAttribute("value", Tuple.Create(" value=\"", 3868), Tuple.Create("\"", 3955)
, Tuple.Create(Tuple.Create("", 3876), Tuple.Create<System.Object, System.Int32>(StringUtils.TimeSpan2Text(item.TimeOut), 3876), false)
);

WriteLiteral(" class=\"tbEscalationTimeOut\"");

WriteLiteral(" />\r\n                        </span>\r\n                    </div>\r\n             " +
"   </td>\r\n                <td>\r\n                    <div");

WriteLiteral(" class=\"readonly\"");

WriteLiteral(">\r\n                        <em>");

               // Special-user values are written first, in italics, in the order
               // GetEscalationToSpecialUserValues returns them.
               Write(string.Join(", ", item.GetEscalationToSpecialUserValues()));

WriteLiteral("</em>");

               // The separating comma is written only when both lists are non-empty. With only one
               // kind of recipient, no leading or trailing comma appears.
               if (item.GetEscalationToNormalUserProviderKeys().Count() > 0 && item.GetEscalationToSpecialUserValues().Count() > 0)
                {

WriteLiteral(", ");

                }

WriteLiteral("                        ");

                   // Normal recipients are looked up by provider key through MembershipR once per
                   // row, then listed as full names sorted last-name-first.
                   Write(string.Join(", ", MembershipR.GetUsersByUserProviderKeys(item.GetEscalationToNormalUserProviderKeys().ToList()).OrderBy(x => x.FullName_LastNameFirst).Select(x => x.FullName_LastNameFirst)));

WriteLiteral("\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

                   // Like the timing dropdown, this multi-select is bound to the shared
                   // EscalateToUsersTemp property. The row's actual recipients go into the hidden
                   // inputs below.
                   Write(Html.DropDownListFor(m => m.EscalateToUsersTemp, Model.EscalationToUsersItems, new { id = "ddlEscalateToUsers searchable", style = "width: 100%;", multiple = "multiple" }));

WriteLiteral("\r\n                        <span");

WriteLiteral(" class=\"spanEscalateToUsersError valid-error hidden\"");

WriteLiteral(">");

                                                                                         Write(LocalResources.SLAs._TableOfEscalations.EscalateToUsersError);

WriteLiteral("</span>\r\n");

                        // One hidden input named ddlEscalateToUsers[] is written per entry in
                        // EscalateToUsers. An empty list writes none.
                        foreach (var s in item.EscalateToUsers)
                        {

WriteLiteral("                            <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"ddlEscalateToUsers[]\"");

WriteAttribute("value", Tuple.Create(" value=\"", 5246), Tuple.Create("\"", 5269)
, Tuple.Create(Tuple.Create("", 5254), Tuple.Create<System.Object, System.Int32>(s, 5254), false)
);

WriteLiteral(" class=\"ddlEscalateToUsers\"");

WriteLiteral(" />\r\n");

                        }

WriteLiteral("                    </div>                        \r\n                </td>\r\n    " +
"            <td");

WriteLiteral(" class=\"center nowrap\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"readonly\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n                            <a");

// Each action link passes the row index i to its script function, so that function can locate the
// row by its data-index.
WriteAttribute("href", Tuple.Create(" href=\"", 5593), Tuple.Create("\"", 5630)
            , Tuple.Create(Tuple.Create("", 5600), Tuple.Create("javascript:EditEscalation(", 5600), true)
            , Tuple.Create(Tuple.Create("", 5626), Tuple.Create<System.Object, System.Int32>(i, 5626), false)
            , Tuple.Create(Tuple.Create("", 5628), Tuple.Create(");", 5628), true)
            );

WriteLiteral(">");

                                                          Write(GlobalResources.Global.Edit);

WriteLiteral("</a>\r\n                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5696), Tuple.Create("\"", 5735)
            , Tuple.Create(Tuple.Create("", 5703), Tuple.Create("javascript:DeleteEscalation(", 5703), true)
            , Tuple.Create(Tuple.Create("", 5731), Tuple.Create<System.Object, System.Int32>(i, 5731), false)
            , Tuple.Create(Tuple.Create("", 5733), Tuple.Create(");", 5733), true)
            );

WriteLiteral(">");

                                                                Write(GlobalResources.Global.Delete);

WriteLiteral("</a>\r\n                        </div>\r\n                    </div>\r\n          " +
"          <div");

// The editable actions replace Edit and Delete with Update and Cancel for the same index.
WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5961), Tuple.Create("\"", 5998)
            , Tuple.Create(Tuple.Create("", 5968), Tuple.Create("javascript:SaveEscalation(", 5968), true)
            , Tuple.Create(Tuple.Create("", 5994), Tuple.Create<System.Object, System.Int32>(i, 5994), false)
            , Tuple.Create(Tuple.Create("", 5996), Tuple.Create(");", 5996), true)
            );

WriteLiteral(" class=\"button-blue small btSaveEscalation\"");

WriteLiteral(">");

                                                                               Write(GlobalResources.Global.Update);

WriteLiteral("</a>\r\n                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 6109), Tuple.Create("\"", 6152)
            , Tuple.Create(Tuple.Create("", 6116), Tuple.Create("javascript:CancelEditEscalation(", 6116), true)
            , Tuple.Create(Tuple.Create("", 6148), Tuple.Create<System.Object, System.Int32>(i, 6148), false)
            , Tuple.Create(Tuple.Create("", 6150), Tuple.Create(");", 6150), true)
            );

WriteLiteral(">");

                                                                              Write(GlobalResources.Global.Cancel);

WriteLiteral("</a>\r\n                        </div>\r\n                    </div>\r\n              " +
"  </td>\r\n            </tr>\r\n");

            // i is incremented at the end of each iteration, so indexes stay consecutive and match
            // the order of Escalations.
            i++;
        }
    }
    else
    {

// colspan 4 spans the four header columns: number, timing, recipients and actions.
WriteLiteral("        <tr><td");

WriteLiteral(" colspan=\"4\"");

WriteLiteral(">");

                              Write(LocalResources.SLAs._TableOfEscalations.NoEscalations);

WriteLiteral("</td></tr>\r\n");

    }

// tbody and table are closed after either branch, so the markup is complete whether or not any
// escalations exist.
WriteLiteral("    </tbody>\r\n</table>\r\n\r\n\r\n\r\n\r\n");

}

    }
}
#pragma warning restore 1591
