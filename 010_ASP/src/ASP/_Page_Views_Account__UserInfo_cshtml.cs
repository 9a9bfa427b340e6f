/*
 * Renders a user's contact card as HTML from a UserInfoModel. The card shows an avatar or a grey
 * placeholder, the name and two tooltip-labelled lines, an optional note, a table of phone, Skype,
 * ICQ and social rows, and a "department / title" line for each work position. Free-text notes
 * follow, and operators with inventory get an extra line. Execute writes the markup strictly in
 * output order through WriteLiteral, Write and WriteAttribute, and a null or empty check on the
 * model decides whether each optional block appears. GetDepartmentForWorkPosition climbs the
 * organization tree so each position can be prefixed with the department that contains it.
 */
namespace ASP
{
    using RequestorWebMVC;
    #line 1 "..\..\Views\Account\_UserInfo.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 2 "..\..\Views\Account\_UserInfo.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Account\_UserInfo.cshtml"
    using Requestor.Application.Security;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Account\_UserInfo.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Account\_UserInfo.cshtml"
    using Requestor.Application.Core.Localization;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Account\_UserInfo.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Account\_UserInfo.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Account\_UserInfo.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Account\_UserInfo.cshtml"
    using Requestor.IoC;
    
    #line default
    #line hidden
    using Requestor.Domain.Model.Entities;
    using System.Data.Entity;
    
    /// <summary>
    /// Typed to UserInfoModel, so Model inside Execute and the lambda passed to DisplayNameFor both
    /// refer to that model type.
    /// </summary>
    public class _Page_Views_Account__UserInfo_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.UserInfoModel>
    {

    #line 143 "..\..\Views\Account\_UserInfo.cshtml"
           
        /// <summary>
        /// Recursively follows Parent links until it reaches a node whose Type is Department and
        /// returns that node's Title. For example, a position under a team under a department
        /// titled "Sales" returns "Sales", and a node that is itself a Department returns its own
        /// Title. workPosition must not be null. Only ParentId is checked before recursing, so
        /// Parent must be reachable whenever ParentId has a value.
        /// </summary>
        public string GetDepartmentForWorkPosition(CompanyOrganizationNode workPosition)
        {
            if (workPosition.Type == CompanyOrganizationNodeEnum.Department)
            {
                return workPosition.Title;
            }
            // A root node with no ParentId ends the climb without finding a department, so the
            // fixed placeholder text is shown instead of a department name.
            if (!workPosition.ParentId.HasValue)
            {
                return "---DEPARTMENT DOES NOT EXIST---";
            }
            return GetDepartmentForWorkPosition(workPosition.Parent);
        }
    
    #line default
    #line hidden

/// <summary>
/// Casts the current HttpContext's application object to global_asax. The explicit cast throws
/// InvalidCastException if the running application object is of another type.
/// </summary>
protected global_asax ApplicationInstance {
	get {
		return ((global_asax)(this.Context.ApplicationInstance));
	}
}
/// <summary>
/// Emits the card top to bottom in one pass. Output order equals call order, so moving any Write,
/// WriteLiteral or WriteAttribute moves that markup in the page.
/// </summary>
public override void Execute()
{
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"contact-card\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"photo\"");

WriteLiteral(">\r\n");

            
            #line 13 "..\..\Views\Account\_UserInfo.cshtml"
      
        // Without a linked user there is no provider key for an avatar. The else branch instead
        // draws a grey "-" badge with the same timeline-badge class, so the photo column keeps its
        // layout.
        if (Model.User != null)
        {

            
            #line default
            #line hidden
            
            #line 16 "..\..\Views\Account\_UserInfo.cshtml"
       // RenderPartial writes the avatar markup straight into the current output at this point,
       // inside the photo div. It passes the user's provider key and full name, and the badge
       // class matches the placeholder branch.
       Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml",
            new RequestorWebMVC.Models.UserAvatarModel
            {
                UserProviderKey = Model.User.UserProviderKey,
                Class = "timeline-badge",
                Title = Model.User.FullName
            });
            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\Account\_UserInfo.cshtml"
                                                         
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"timeline-badge\"");

WriteLiteral(" style=\"background-color: #999999;\"");

WriteLiteral(">-</div>\r\n");

            
            #line 27 "..\..\Views\Account\_UserInfo.cshtml"
        }
    
            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n    <div");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(">\r\n        <div><strong>");

            
            #line 31 "..\..\Views\Account\_UserInfo.cshtml"
                  // Write HTML-encodes the string, so characters such as < or & in the name appear
                  // as text rather than markup.
                  Write(Model.FullName);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n\r\n        <div");

// The resource text is HTML-decoded first because a value marked false is encoded again on output.
// So a resource holding "&amp;" reaches the page once-encoded instead of as "&amp;amp;".
WriteAttribute("title", Tuple.Create(" title=\"", 678), Tuple.Create("\"", 753)
, Tuple.Create(Tuple.Create("", 686), Tuple.Create<System.Object, System.Int32>(HttpUtility.HtmlDecode(@Languages.GetText(@UserFieldTypeEnum.Role))
, 686), false)
);

WriteLiteral(" class=\"small\"");

WriteLiteral(">\r\n");

            
            #line 33 "..\..\Views\Account\_UserInfo.cshtml"
            
        
                // Only null is tested here. A null Email renders an em dash in place of a link,
                // while an empty string still produces an empty mailto link.
                if (Model.Email != null)
                {

            
            #line default
            #line hidden
WriteLiteral("                <a");

WriteAttribute("href", Tuple.Create(" href=\"", 843), Tuple.Create("\"", 869)
, Tuple.Create(Tuple.Create("", 850), Tuple.Create("mailto:", 850), true)
, Tuple.Create(Tuple.Create("", 857), Tuple.Create<System.Object, System.Int32>(Model.Email
, 857), false)
);

WriteLiteral(">");

            
            #line 35 "..\..\Views\Account\_UserInfo.cshtml"
                                          Write(Model.Email);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 36 "..\..\Views\Account\_UserInfo.cshtml"
                }
                else
                {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("—");

WriteLiteral("\r\n");

            
            #line 38 "..\..\Views\Account\_UserInfo.cshtml"
                }
    
            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n        \r\n        ");

WriteLiteral("\r\n        <div");

// Same decode-then-encode handling as the earlier title, here using the Position resource text.
// The element's content is Model.RoleName.
WriteAttribute("title", Tuple.Create(" title=\"", 1157), Tuple.Create("\"", 1231)
, Tuple.Create(Tuple.Create("", 1165), Tuple.Create<System.Object, System.Int32>(HttpUtility.HtmlDecode(@Languages.GetText(@UserFieldTypeEnum.Position))
, 1165), false)
);

WriteLiteral(" class=\"small\"");

WriteLiteral("><em>");

            
            #line 43 "..\..\Views\Account\_UserInfo.cshtml"
                                                                                                                Write(Model.RoleName);

            
            #line default
            #line hidden
WriteLiteral("</em></div>\r\n\r\n");

            
            #line 45 "..\..\Views\Account\_UserInfo.cshtml"
        
            // Only null skips the note. An empty string still emits an empty small div.
            if (Model.NoteBesideName != null)
            {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"small\"");

WriteLiteral(">");

            
            #line 47 "..\..\Views\Account\_UserInfo.cshtml"
                                          Write(Model.NoteBesideName);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 48 "..\..\Views\Account\_UserInfo.cshtml"
        }
    
            
            #line default
            #line hidden
WriteLiteral("        \r\n        <table");

WriteLiteral(" class=\"small max-th-width\"");

WriteLiteral(">\r\n");

            
            #line 51 "..\..\Views\Account\_UserInfo.cshtml"
            
        
                // Only null skips the row, so an empty Phones collection still renders a row with
                // an empty cell. string.Join puts ", " between entries, so "111" and "222" become
                // "111, 222".
                if (Model.Phones != null)
                {

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>");

            
            #line 54 "..\..\Views\Account\_UserInfo.cshtml"
                   // DisplayNameFor reads the display-name metadata of the Phones property, which
                   // lets the header text come from model annotations.
                   Write(Html.DisplayNameFor(m => m.Phones));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <td>");

            
            #line 55 "..\..\Views\Account\_UserInfo.cshtml"
                   Write(string.Join(", ", Model.Phones));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                </tr>\r\n");

            
            #line 57 "..\..\Views\Account\_UserInfo.cshtml"
                }
    
                
            
            #line default
            #line hidden
WriteLiteral("            ");

            
            #line 58 "..\..\Views\Account\_UserInfo.cshtml"
             // IsNullOrEmpty hides the Skype row for both null and "". The rows that follow use
             // the same test, except Phones.
             if (!string.IsNullOrEmpty(Model.SkypeName))
            {

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>Skype <a");

// Produces "skype:" + name + "?call", and only the name part is encoded. A name "jdoe" yields
// href="skype:jdoe?call".
WriteAttribute("href", Tuple.Create(" href=\"", 1832), Tuple.Create("\"", 1866)
, Tuple.Create(Tuple.Create("", 1839), Tuple.Create("skype:", 1839), true)
, Tuple.Create(Tuple.Create("", 1845), Tuple.Create<System.Object, System.Int32>(Model.SkypeName
, 1845), false)
, Tuple.Create(Tuple.Create("", 1861), Tuple.Create("?call", 1861), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 1867), Tuple.Create("\"", 1919)
, Tuple.Create(Tuple.Create("", 1875), Tuple.Create<System.Object, System.Int32>(@LocalResources.Account._UserInfo.SkypeTitle
, 1875), false)
);

WriteLiteral("><img");

// Href resolves the "~/" path against the application root, so the image URL stays correct when
// the site runs under a virtual directory.
WriteAttribute("src", Tuple.Create(" src=\"", 1925), Tuple.Create("\"", 1951)
, Tuple.Create(Tuple.Create("", 1931), Tuple.Create<System.Object, System.Int32>(Href("~/img/skype_call.png")
, 1931), false)
);

WriteLiteral(" alt=\"Call\"");

WriteLiteral(" /></a></th>\r\n                    <td><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2005), Tuple.Create("\"", 2026)
, Tuple.Create(Tuple.Create("", 2011), Tuple.Create<System.Object, System.Int32>(Href("~/img/skype.png")
, 2011), false)
);

WriteLiteral(" alt=\"Skype\"");

WriteLiteral(" /> ");

            
            #line 62 "..\..\Views\Account\_UserInfo.cshtml"
                                                                                                      Write(Model.SkypeName);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                </tr>\r\n");

            
            #line 64 "..\..\Views\Account\_UserInfo.cshtml"
            }
    
            
            #line default
            #line hidden
WriteLiteral("            ");

            
            #line 65 "..\..\Views\Account\_UserInfo.cshtml"
             if (!string.IsNullOrEmpty(Model.IcqNumber))
            {

            
            #line default
            #line hidden
// The ICQ row has a fixed header and shows the number next to its icon. It appears only when
// IcqNumber is non-empty.
WriteLiteral("                <tr>\r\n                    <th>ICQ</th>\r\n                    <td><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2261), Tuple.Create("\"", 2280)
, Tuple.Create(Tuple.Create("", 2267), Tuple.Create<System.Object, System.Int32>(Href("~/img/icq.png")
, 2267), false)
);

WriteLiteral(" alt=\"ICQ\"");

WriteLiteral(" /> ");

            
            #line 68 "..\..\Views\Account\_UserInfo.cshtml"
                                                                                  Write(Model.IcqNumber);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                </tr>\r\n");

            
            #line 70 "..\..\Views\Account\_UserInfo.cshtml"
            }
    
            
            #line default
            #line hidden
WriteLiteral("            ");

            
            #line 71 "..\..\Views\Account\_UserInfo.cshtml"
             // The row appears when either URL is set, but both links are always written inside
             // it. So if only one URL is present, the other anchor gets an empty href.
             if (!string.IsNullOrEmpty(Model.FacebookUrl) || !string.IsNullOrEmpty(Model.TwitterUrl))
            {

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <th>");

            
            #line 73 "..\..\Views\Account\_UserInfo.cshtml"
                   Write(@LocalResources.Account._UserInfo.SocialNetworks);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                    <td>\r\n                        <a");

// The URL goes through attribute encoding but is otherwise used exactly as stored, so its scheme
// and host come straight from Model.FacebookUrl.
WriteAttribute("href", Tuple.Create(" href=\"", 2627), Tuple.Create("\"", 2652)
, Tuple.Create(Tuple.Create("", 2634), Tuple.Create<System.Object, System.Int32>(Model.FacebookUrl
, 2634), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2674), Tuple.Create("\"", 2698)
, Tuple.Create(Tuple.Create("", 2680), Tuple.Create<System.Object, System.Int32>(Href("~/img/facebook.png")
, 2680), false)
);

WriteLiteral(" alt=\"Facebook\"");

WriteLiteral(" title=\"Facebook\"");

WriteLiteral(" /></a>\r\n                        <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2766), Tuple.Create("\"", 2790)
, Tuple.Create(Tuple.Create("", 2773), Tuple.Create<System.Object, System.Int32>(Model.TwitterUrl
, 2773), false)
);

WriteLiteral(" target=\"_blank\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2812), Tuple.Create("\"", 2835)
, Tuple.Create(Tuple.Create("", 2818), Tuple.Create<System.Object, System.Int32>(Href("~/img/twitter.png")
, 2818), false)
);

WriteLiteral(" alt=\"Twitter\"");

WriteLiteral(" title=\"Twitter\"");

WriteLiteral(" /></a>\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 80 "..\..\Views\Account\_UserInfo.cshtml"
            }
    
            
            #line default
            #line hidden
WriteLiteral("            \r\n          \r\n\r\n        </table>\r\n");

            
            #line 87 "..\..\Views\Account\_UserInfo.cshtml"
         // Both a null collection and an empty one skip the loop. Any() is checked first so that
         // an empty list emits nothing.
         if (Model.WorkPositions != null && Model.WorkPositions.Any())
        {
            // Each position becomes its own div reading "department / title". For example, a
            // "Manager" position under "Sales" renders "Sales / Manager".
            foreach (var w in Model.WorkPositions)
            {

            
            #line default
            #line hidden
WriteLiteral("                <div>\r\n");

WriteLiteral("                        ");

            
            #line 92 "..\..\Views\Account\_UserInfo.cshtml"
                   // Calls the tree climb once per position. Positions outside any department show
                   // the placeholder text before the slash.
                   Write(GetDepartmentForWorkPosition(w));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        /\r\n");

WriteLiteral("                        ");

            
            #line 95 "..\..\Views\Account\_UserInfo.cshtml"
                   Write(w.Title);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n");

            
            #line 97 "..\..\Views\Account\_UserInfo.cshtml"
            }
        }
    
            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 99 "..\..\Views\Account\_UserInfo.cshtml"
         // The pre element keeps the text's line breaks, and white-space:pre-wrap still lets long
         // lines wrap within the card. Write encodes the text, so any tags in it appear literally.
         if (!string.IsNullOrEmpty(Model.AdditionalInformation))
        {

            
            #line default
            #line hidden
WriteLiteral("            <div>\r\n                <pre");

WriteLiteral(" style=\"white-space:pre-wrap;\"");

WriteLiteral(">");

            
            #line 101 "..\..\Views\Account\_UserInfo.cshtml"
                                                    Write(Model.AdditionalInformation);

            
            #line default
            #line hidden
WriteLiteral("</pre>\r\n            </div>\r\n");

            
            #line 103 "..\..\Views\Account\_UserInfo.cshtml"
        }
    
            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 104 "..\..\Views\Account\_UserInfo.cshtml"
         // Same block as AdditionalInformation, filled with OperatorNote and skipped when that
         // value is null or empty.
         if (!string.IsNullOrEmpty(Model.OperatorNote))
        {

            
            #line default
            #line hidden
WriteLiteral("            <div>\r\n                <pre");

WriteLiteral(" style=\"white-space:pre-wrap;\"");

WriteLiteral(">");

            
            #line 106 "..\..\Views\Account\_UserInfo.cshtml"
                                                 Write(Model.OperatorNote);

            
            #line default
            #line hidden
WriteLiteral("</pre>\r\n            </div>\r\n");

            
            #line 108 "..\..\Views\Account\_UserInfo.cshtml"
        }
    
            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 109 "..\..\Views\Account\_UserInfo.cshtml"
         // Same block again for AdminNote, written after the operator note so the notes keep this
         // fixed order.
         if (!string.IsNullOrEmpty(Model.AdminNote))
        {

            
            #line default
            #line hidden
WriteLiteral("            <div>\r\n                <pre");

WriteLiteral(" style=\"white-space:pre-wrap;\"");

WriteLiteral(">");

            
            #line 111 "..\..\Views\Account\_UserInfo.cshtml"
                                                Write(Model.AdminNote);

            
            #line default
            #line hidden
WriteLiteral("</pre>\r\n            </div>\r\n");

            
            #line 113 "..\..\Views\Account\_UserInfo.cshtml"
        }
    
            
            #line default
            #line hidden
WriteLiteral("        \r\n");

            
            #line 115 "..\..\Views\Account\_UserInfo.cshtml"
         // Both conditions must hold. A non-operator, or an operator with an InventoryCount of
         // zero or less, gets no separator and no inventory line.
         if(Model.IsOperator && Model.InventoryCount > 0)
        {

            
            #line default
            #line hidden
WriteLiteral("            <hr />\r\n");

WriteLiteral("            <div>");

            
            #line 118 "..\..\Views\Account\_UserInfo.cshtml"
              // The localized label and the count are written back to back, with " :" between
              // them, so the line reads "<label> :<count>" followed by the button.
              Write(@LocalResources.Account._UserInfo.Inventory);

            
            #line default
            #line hidden
WriteLiteral(" :");

            
            #line 118 "..\..\Views\Account\_UserInfo.cshtml"
                                                                   Write(Model.InventoryCount);

            
            #line default
            #line hidden
WriteLiteral(" <button");

// type="button" stops the button from submitting an enclosing form. This markup gives it only the
// detail-info class and attaches no behaviour itself.
WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default detail-info btn-xs\"");

WriteLiteral(">");

            
            #line 118 "..\..\Views\Account\_UserInfo.cshtml"
                                                                                                                                                                     Write(GlobalResources.Global.Detail);

            
            #line default
            #line hidden
WriteLiteral("</button></div>\r\n");

            
            #line 119 "..\..\Views\Account\_UserInfo.cshtml"
        }
    
            
            #line default
            #line hidden
// Closes the user-info div and then the outer contact-card div, which were both opened earlier in
// Execute.
WriteLiteral("    </div>                                            \r\n\r\n\r\n    \r\n</div>\r\n\r\n\r\n");

        }
    }
}
