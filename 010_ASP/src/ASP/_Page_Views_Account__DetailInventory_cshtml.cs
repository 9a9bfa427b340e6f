/*
 * Renders a contact card for one user from a UserInfoModel: the avatar, full name and role, then
 * the email, phone numbers and a table of inventory items when they are present. Execute writes
 * the markup from top to bottom, mixing fixed HTML fragments with model values passed through
 * Write, so the order of the calls is the order of the page. Each optional block is guarded by a
 * null or empty check on the model, and missing data drops the whole block, label included. Labels
 * come from the model's display metadata, while the heading and role tags come from
 * GlobalResources.
 */
namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using RequestorWebMVC.Extensions;
    using RequestorWebMVC.Models;
    
    #line 1 "..\..\Views\Account\_DetailInventory.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Account\_DetailInventory.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Account\_DetailInventory.cshtml"
    using RequestorWebMVC.Helpers;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Account\_DetailInventory.cshtml"
    using RequestorWebMVC.Models.Statistic;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Account\_DetailInventory.cshtml"
    using RequestorWebMVC.Models.Tickets;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Account\_DetailInventory.cshtml"
    using RequestorWebMVC.Scripts._Generated.Resources;
    
    #line default
    #line hidden
    
    /// <summary>
    ///Views/Account/_DetailInventory.cshtml
    ///</summary>
    public class _Page_Views_Account__DetailInventory_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.UserInfoModel>
    {
        public _Page_Views_Account__DetailInventory_cshtml()
        {
        }
        /// <summary>
        /// Casts the current request's application object to global_asax, so the cast throws
        /// InvalidCastException if the running application is of another type; Execute never reads
        /// this property.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Streams the whole card into the page output in one pass. Model must not be null, because
        /// UserProviderKey, FullName and RoleName are read without any check.
        /// </summary>
        public override void Execute()
        {
// The outer contact-card div opened here stays open until the final write, so the inventory
// section ends up inside it.
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"contact-card\"");

WriteLiteral(" style=\"z-index:200;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"photo\"");

WriteLiteral(">");

            
            #line 10 "..\..\Views\Account\_DetailInventory.cshtml"
  // RenderPartial writes the avatar markup straight into the output at this point, between the
  // open and close tags of the photo div. Only the user's provider key and the badge class are
  // taken from here.
  Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml",
        new UserAvatarModel
        {
            UserProviderKey = Model.UserProviderKey,
            Class = "timeline-badge",
            Title = ""
        });

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    <div");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(">\r\n        <div><strong>");

            
            #line 15 "..\..\Views\Account\_DetailInventory.cshtml"
                   // Write HTML-encodes the name, so a name containing < or & shows as text
                   // instead of being read as markup.
                   Write(Model.FullName);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n                \r\n        <div");

// Each label div floats left with a small right margin, so the value div that follows sits beside
// it on the same line.
WriteLiteral(" style=\"float:left;margin-right:5px;\"");

WriteLiteral(">");

            
            #line 17 "..\..\Views\Account\_DetailInventory.cshtml"
                                                      // DisplayNameFor returns text that is already
                                                      // HTML-encoded, and Write encodes again. Decoding
                                                      // first means a label is encoded only once:
                                                      // "Owner's" becomes "Owner&#39;s", is decoded back,
                                                      // and Write encodes it a single time, so no
                                                      // "&amp;#39;" shows on the page.
                                                      Write(HttpUtility.HtmlDecode(Html.DisplayNameFor(m => m.RoleName).ToString()));

            
            #line default
            #line hidden
WriteLiteral(":</div>\r\n        <div >");

            
            #line 18 "..\..\Views\Account\_DetailInventory.cshtml"
        // The role value is encoded by Write like every other model value on the card.
        Write(Model.RoleName);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 19 "..\..\Views\Account\_DetailInventory.cshtml"
         // Only null skips the email block; an empty address still renders the label and an empty
         // mailto link.
         if(Model.Email != null)
        {
            

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" style=\"float:left;margin-right:5px;\"");

WriteLiteral(">");

            
            #line 21 "..\..\Views\Account\_DetailInventory.cshtml"
                                                      Write(HttpUtility.HtmlDecode(Html.DisplayNameFor(m => m.Email).ToString()));

            
            #line default
            #line hidden
WriteLiteral(":</div>\r\n");

WriteLiteral("        <div>\r\n                <a");

// The href is built from the literal mailto: prefix followed by the email value. The value is
// marked non-literal, so it is encoded before it goes into the attribute.
WriteAttribute("href", Tuple.Create(" href=\"", 785), Tuple.Create("\"", 811)
            
            #line 23 "..\..\Views\Account\_DetailInventory.cshtml"
, Tuple.Create(Tuple.Create("", 792), Tuple.Create("mailto:", 792), true)
            
            #line default
            #line hidden
            
            #line 23 "..\..\Views\Account\_DetailInventory.cshtml"
, Tuple.Create(Tuple.Create("", 799), Tuple.Create<System.Object, System.Int32>(Model.Email
            
            #line default
            #line hidden
, 799), false)
);

WriteLiteral(">");

            
            #line 23 "..\..\Views\Account\_DetailInventory.cshtml"
                                   // The same address is shown as the link text, encoded by Write.
                                   Write(Model.Email);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n        </div>\r\n");

            
            #line 26 "..\..\Views\Account\_DetailInventory.cshtml"
        }
        

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 27 "..\..\Views\Account\_DetailInventory.cshtml"
         // Phones must be non-null and hold at least one entry; otherwise both the label and the
         // value are left out.
         if (Model.Phones != null && Model.Phones.Any())
        {
            

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" style=\"float:left;margin-right:5px;\"");

WriteLiteral(">");

            
            #line 29 "..\..\Views\Account\_DetailInventory.cshtml"
                                                      Write(HttpUtility.HtmlDecode(Html.DisplayNameFor(m => m.Phones).ToString()));

            
            #line default
            #line hidden
WriteLiteral(":</div>\r\n");

WriteLiteral("        <div>\r\n");

WriteLiteral("            ");

            
            #line 32 "..\..\Views\Account\_DetailInventory.cshtml"
       // String.Join puts a comma and a space between entries, so two phones "A" and "B" become
       // "A, B". A single phone shows with no separator.
       Write(String.Join(", ", Model.Phones));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

            
            #line 34 "..\..\Views\Account\_DetailInventory.cshtml"
        }
        

            
            #line default
            #line hidden
// Closes the user-info div, so the inventory below sits outside it but still inside contact-card.
WriteLiteral("    </div>\r\n\r\n");

            
            #line 38 "..\..\Views\Account\_DetailInventory.cshtml"
     // Uses the same guard pattern with Count: null or zero items skip the rule, the heading and
     // the table entirely, so no empty table is written.
     if (Model.InventoryItems != null && Model.InventoryItems.Count > 0)
    {

        

            
            #line default
            #line hidden
WriteLiteral("    <hr />\r\n");

WriteLiteral("        <h3");

WriteLiteral(" class=\"gray\"");

WriteLiteral(">");

            
            #line 41 "..\..\Views\Account\_DetailInventory.cshtml"
                        Write(GlobalResources.Global.Inventory);

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n");

WriteLiteral("    <table>\r\n");

            
            #line 43 "..\..\Views\Account\_DetailInventory.cshtml"
         // Writes one row per item in list order: a link named after the item, its category in
         // parentheses, then its role tags.
         foreach (var item in Model.InventoryItems)
        {

            

            
            #line default
            #line hidden
WriteLiteral("        <tr>\r\n            <td>\r\n                <a");

// The link target comes from Url.Action with the item's Id and the ConfigurationItem controller.
// The resulting URL is encoded as it is written into href.
WriteAttribute("href", Tuple.Create(" href=\"", 1437), Tuple.Create("\"", 1539)
            
            #line 46 "..\..\Views\Account\_DetailInventory.cshtml"
, Tuple.Create(Tuple.Create("", 1444), Tuple.Create<System.Object, System.Int32>(Url.Action("Detail", new { id = item.Id, controller = "ConfigurationItem", action = "Inventory" })
            
            #line default
            #line hidden
, 1444), false)
);

WriteLiteral(">");

            
            #line 46 "..\..\Views\Account\_DetailInventory.cshtml"
                                                                                                                                                        Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n            </td>\r\n            <td>\r\n                (");

            
            #line 49 "..\..\Views\Account\_DetailInventory.cshtml"
        Write(item.CategoryName);

            
            #line default
            #line hidden
WriteLiteral(")\r\n            </td>\r\n            <td>\r\n");

            
            #line 52 "..\..\Views\Account\_DetailInventory.cshtml"
                // When both flags are set, both tags go into one span, in the form "[Ownner],
                // [TechnicalContact]" with each name resolved to its resource text.
                if(item.IsSupport && item.IsUser)
                {

                

            
            #line default
            #line hidden
WriteLiteral("                    <span>[");

            
            #line 54 "..\..\Views\Account\_DetailInventory.cshtml"
                      Write(GlobalResources.Global.Ownner);

            
            #line default
            #line hidden
WriteLiteral("], [");

            
            #line 54 "..\..\Views\Account\_DetailInventory.cshtml"
                                                         Write(GlobalResources.Global.TechnicalContact);

            
            #line default
            #line hidden
WriteLiteral("]</span>\r\n");

            
            #line 55 "..\..\Views\Account\_DetailInventory.cshtml"
                }
                else
                {
                    // This is reached only when the two flags are not both true; IsUser alone
                    // gives just the owner tag.
                    if(item.IsUser)
                    {

                    
            
            #line default
            #line hidden
WriteLiteral("                         <span>[");

            
            #line 58 "..\..\Views\Account\_DetailInventory.cshtml"
                          Write(GlobalResources.Global.Ownner);

            
            #line default
            #line hidden
WriteLiteral("]</span>\r\n");

            
            #line 59 "..\..\Views\Account\_DetailInventory.cshtml"
                    }
                    else
                    {

                    
            
            #line default
            #line hidden
// This branch covers IsSupport alone and also the case where neither flag is set, so an item with
// both flags false still shows the technical contact tag.
WriteLiteral("                        <span>[");

            
            #line 62 "..\..\Views\Account\_DetailInventory.cshtml"
                          Write(GlobalResources.Global.TechnicalContact);

            
            #line default
            #line hidden
WriteLiteral("]</span>\r\n");

            
            #line 63 "..\..\Views\Account\_DetailInventory.cshtml"
                    }

                }

            
            #line default
            #line hidden
// Closes the role cell and the row, so each item produces exactly one table row.
WriteLiteral("            </td>\r\n        </tr>\r\n");

            
            #line 68 "..\..\Views\Account\_DetailInventory.cshtml"
        }
        

            
            #line default
            #line hidden
WriteLiteral("    </table>\r\n");

            
            #line 69 "..\..\Views\Account\_DetailInventory.cshtml"
    }

            
            #line default
            #line hidden
// Closes the contact-card div opened at the start of Execute, after the optional inventory table.
WriteLiteral("</div>\r\n");

        }
    }
}
