/*
 * Renders the detail page of one configuration item as HTML. The page has a heading with the
 * category and item name, an edit button for administrators and operators, and a Bootstrap tab
 * strip. Its software, components and installed tabs appear only when the item's category, or one
 * of that category's ancestors, has a matching type; CheckParent makes that decision. Execute
 * first builds two jqGrid filter strings from the ticket enums. It then writes the head section,
 * the tabs and panes, the partial views, and an inline script. The script embeds the item id and
 * action URLs, builds the audits grid at page load, creates the ticket grid on first use, and runs
 * a two-dialog flow that adds a relationship and reloads the relationships pane.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web.Mvc.Html;
    using RequestorWebMVC.Areas.Inventory.Classes;
    using RequestorWebMVC.Areas.Inventory.Models;

    /// <summary>
    /// Ties the page to its virtual view path. Model is the ConfigurationItem entity that every
    /// Write below reads, so Category must be set and loaded or the heading throws.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Inventory/Views/ConfigurationItem/Detail.cshtml")]
    public class _Page_Areas_Inventory_Views_ConfigurationItem_Detail_cshtml : System.Web.Mvc.WebViewPage<Requestor.Domain.Model.Entities.ConfigurationItem>
    {
        /// <summary>
        /// Returns true when the category itself, or any ancestor reached through Parent, has the
        /// given type. Example: checking SystemSw on a category of another type, whose parent is
        /// also another type and whose grandparent is SystemSw, tests the parent, moves up one
        /// level, tests the grandparent and returns true. A root category (no ParentId) of another
        /// type returns false without entering the loop.
        /// </summary>
        public bool CheckParent(Requestor.Domain.Model.Entities.InventoryCategory category,  Requestor.Domain.Model.Enumerations.InventoryCategoryAndFieldTypeEnum type)
        {
            // The starting category is tested here, so a direct match skips the ancestor walk
            // entirely.
            var isCategory = category.CategoryType == type;

            if (!isCategory)
            {
                // The walk continues while the current node has a ParentId. Each pass tests the
                // parent rather than the node, because the node was already tested on the previous
                // step. Parent must be loaded whenever ParentId has a value.
                for (var childrenNode = category; childrenNode.ParentId.HasValue; childrenNode = childrenNode.Parent)
                {
                    if (childrenNode.Parent.CategoryType == type)
                    {
                        isCategory = true;
                        // Stops at the first matching ancestor, so types higher up the chain are
                        // never read.
                        break;
                    }
                }
            }

            return isCategory;
        }

/// <summary>
/// Casts the request's application instance to the application's own global_asax type. The cast
/// throws InvalidCastException if the instance is of any other type.
/// </summary>
protected RequestorWebMVC.global_asax ApplicationInstance
{
    get
    {
        return ((RequestorWebMVC.global_asax)(Context.ApplicationInstance));
    }
}
/// <summary>
/// Writes the whole page strictly in HTML order, so moving a Write call moves its markup on the
/// page.
/// </summary>
public override void Execute()
{
ViewBag.Title = LocalResources.Inventory.InventoryAdministration.Index.Title;
            // Appended as a query string to the inventory stylesheet URL only, so that URL changes
            // whenever this value changes.
            var ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            // Fetched once here and used only to decide whether the edit button is shown.
            var user = Requestor.Application.Core.Users.MembershipR.GetUser();
            

            // Builds ";value:text" pairs, one per enum member. For example, members 1 and 2 give
            // ";1:TextA;2:TextB". The script puts this after a first, empty-valued option, and the
            // leading ';' separates each pair from the entry before it.
            string ticketTypeFilter = "";

            foreach (Requestor.Domain.Model.Enumerations.TicketTypeEnum item in Enum.GetValues(typeof(Requestor.Domain.Model.Enumerations.TicketTypeEnum)))
            {
                ticketTypeFilter += ";" + ((int)item) + ":" + Requestor.Application.Core.Localization.Languages.GetText(item);
            }

            // Same ";value:text" format as the ticket type filter, used for the state column's
            // select filter.
            string ticketSummaryStateFilter = "";

            foreach (Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum item in Enum.GetValues(typeof(Requestor.Domain.Model.Enumerations.TicketSummaryStateEnum)))
            {
                ticketSummaryStateFilter += ";" + ((int)item) + ":" + Requestor.Application.Core.Localization.Languages.GetText(item);
            }

WriteLiteral("\r\n\r\n");


// Registers the "head" section for the layout. The lambda runs when the layout renders that
// section, not at this point in Execute.
DefineSection("head", () => {

WriteLiteral("\r\n    <link");

// The stylesheet link carries the version value, unlike the tree script and the fancyBox files
// below, whose URLs are fixed.
WriteAttribute("href", Tuple.Create(" href=\"", 1026), Tuple.Create("\"", 1093)
    , Tuple.Create(Tuple.Create("", 1033), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/Inventory/Inventory.css?ver=" + ver)
    , 1033), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1143), Tuple.Create("\"", 1211)
    , Tuple.Create(Tuple.Create("", 1149), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/Inventory/functions-InventoryTree.js")
    , 1149), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <!-- Add fancyBox -->\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 1300), Tuple.Create("\"", 1360)
    , Tuple.Create(Tuple.Create("", 1307), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery.fancybox.css?v=2.1.5")
    , 1307), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" media=\"screen\"");

WriteLiteral(" />\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 1431), Tuple.Create("\"", 1494)
    , Tuple.Create(Tuple.Create("", 1437), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.fancybox.pack.js?v=2.1.5")
    , 1437), false)
);

WriteLiteral("></script>\r\n");

}
);

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n    <h1>\r\n");

WriteLiteral("        ");

      // Category name and item name form the page heading. Write HTML-encodes both values.
      Write(Model.Category.Name);

WriteLiteral(": ");

      Write(Model.Name);

WriteLiteral("\r\n    </h1>\r\n</div>\r\n\r\n");

   // Only administrators and operators get the edit button; for all other users the right-hand
   // block is not written at all.
   if (user.IsAdministrator || user.IsOperator)
    {

WriteLiteral("    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"btn-group knowledge-search-margin\"");

WriteLiteral(">\r\n            <a");

// Url.Action with only an action name resolves Edit on the current controller and passes the item
// id as Id.
WriteAttribute("href", Tuple.Create(" href=\"", 1764), Tuple.Create("\"", 1813)
, Tuple.Create(Tuple.Create("", 1771), Tuple.Create<System.Object, System.Int32>(Url.Action("Edit", new { Id = Model.Id }), 1771), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-pencil-square-o\"");

WriteLiteral("></i> ");

      Write(GlobalResources.Global.Edit);

WriteLiteral("</a>\r\n        </div>\r\n    </div>\r\n");

    }

// Clears the left and right floats so the tab strip starts below the heading.
WriteLiteral("<div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n");

WriteLiteral("\r\n\r\n<div");

// Each tab anchor's href names a pane id written further down (tab_a to tab_g), and the anchor
// with class "active" is open on load.
WriteLiteral(" class=\"tabbable\"");

WriteLiteral(">\r\n    <ul");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(" role=\"tablist\"");

WriteLiteral(">\r\n        <li");

WriteLiteral(" class=\"active\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_a\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.Information);

WriteLiteral("</a></li>\r\n        <li");

WriteLiteral(" class=\"\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_b\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.Relationship);

WriteLiteral(" <span");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

      // The badge shows whatever GetRelationships returns for this item.
      Write(Model.GetRelationships());

WriteLiteral("</span></a></li>\r\n");

 // The software and components tabs are emitted only for SystemSw categories, either direct or
 // inherited from an ancestor. The panes tab_c and tab_d are still written later in every case, so
 // only their tab links disappear.
 if (CheckParent(Model.Category, Requestor.Domain.Model.Enumerations.InventoryCategoryAndFieldTypeEnum.SystemSw)){

WriteLiteral("            <li");

WriteLiteral(" class=\"\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_c\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.Softwares);

WriteLiteral(" <span");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

      Write(Model.GetRelationshipSws());

WriteLiteral("</span></a></li>\r\n");

WriteLiteral("            <li");

WriteLiteral(" class=\"\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_d\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.Components);

WriteLiteral(" <span");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

      Write(Model.GetRelationshipComponents());

WriteLiteral("</span></a></li>\r\n");

}
WriteLiteral("        ");

 // The Installed tab appears only for SystemComputers categories or their descendants. Pane tab_e
 // is always emitted.
 if (CheckParent(Model.Category, Requestor.Domain.Model.Enumerations.InventoryCategoryAndFieldTypeEnum.SystemComputers))
        {

WriteLiteral("            <li");

WriteLiteral(" class=\"\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_e\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.Installed);

WriteLiteral(" <span");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

      Write(Model.GetRelationshipInstalls());

WriteLiteral("</span></a></li>\r\n");

        }

WriteLiteral("        <li");

WriteLiteral(" class=\"\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_f\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.Audit);

WriteLiteral(" <span");

// The id lets the audits grid's loadComplete replace this server-side count with the record count
// it receives.
WriteLiteral(" id=\"auditscount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

      Write(Model.Audits.Count);

WriteLiteral("</span></a></li>\r\n        <li");

WriteLiteral(" class=\"\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_g\"");

WriteLiteral(" data-toggle=\"tab\"");

// Clicking the Tickets tab calls initTicketGrid, so the ticket grid and its request are created
// only when the tab is first opened.
WriteLiteral(" onclick=\"initTicketGrid();\"");

WriteLiteral(">");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.Tickets);

WriteLiteral(" <span");

// The ticket grid's loadComplete rewrites this badge with the record count it receives.
WriteLiteral(" id=\"ticketcount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

      Write(Model.Tickets.Count);

WriteLiteral("</span></a></li>\r\n    </ul>\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"tab-content tab-content-box\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"tab-pane active\"");

WriteLiteral(" id=\"tab_a\"");

WriteLiteral(">\r\n        <h2>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Information);

WriteLiteral("</h2>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Item);

WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

WriteLiteral("                ");

           Write(Model.Name);

WriteLiteral("\r\n            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Type);

WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

WriteLiteral("                ");

           Write(Model.Category.Name);

WriteLiteral("\r\n            </span>\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Impact);

WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

            // The Impact text is written only when ImpactId has a value; otherwise the span stays
            // empty. Impact must be loaded whenever the id is set.
            if (Model.ImpactId.HasValue)
            {

                Write(Model.Impact.Text);

            }

WriteLiteral("            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Description);

WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

WriteLiteral("                ");

           Write(Model.Description);

WriteLiteral("\r\n            </span>\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

       // The partial receives the category and the item together in a
       // ConfigurationItemDetailModel, so it can render fields for the category.
       Write(Html.Partial("_SubDetailCategory", new ConfigurationItemDetailModel {Category = Model.Category, Data = Model}));

WriteLiteral("\r\n        </div>\r\n        <h2>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Location);

WriteLiteral("</h2>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Location);

WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

            // The location name is written only when LocationId has a value, following the same
            // pattern as Impact.
            if (Model.LocationId.HasValue)
            {

                Write(Model.Location.Name);

            }

WriteLiteral("            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Department);

WriteLiteral(" :</strong></div>\r\n");

// Department titles are joined with ", ". A null or empty collection writes an empty span, so the
// label row keeps its layout.
if (Model.Departments != null && Model.Departments.Any())
{

WriteLiteral("                <span>\r\n");

WriteLiteral("                    ");

               Write(String.Join(", ", Model.Departments.Select(sl => sl.Title)));

WriteLiteral("\r\n                </span>\r\n");

}
else
{

WriteLiteral("                <span></span>\r\n");

}

WriteLiteral("        </div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>Pracovní pozice :</strong></div>\r\n");

// Work positions follow the same null-or-empty pattern as departments.
if (Model.WorkPositions != null && Model.WorkPositions.Any())
{

WriteLiteral("                <span>\r\n");

WriteLiteral("                    ");

               Write(String.Join(", ", Model.WorkPositions.Select(sl => sl.Title)));

WriteLiteral("\r\n                </span>\r\n");

}
else
{

WriteLiteral("                <span></span>\r\n");

}

WriteLiteral("        </div>\r\n\r\n        <h2>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Users);

WriteLiteral("</h2>\r\n        <div>\r\n            <div");

WriteLiteral(" style=\"float:left;width:150px;\"");

WriteLiteral("><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.Users);

WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

            // Each entry's UserKey is looked up separately through the membership service. Keys
            // with no matching user are skipped with no output. The link carries the key in
            // data-userproviderkey, shows the full name as its title, and uses the last-name-first
            // form as its text.
            if (Model.Users != null)
            {

                foreach (var key in Model.Users)
                {

                    var keyUser = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(key.UserKey);

                    if (keyUser != null)
                    {

WriteLiteral("                            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(" data-userproviderkey=\"");

                                                              Write(key.UserKey);

WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 7319), Tuple.Create("\"", 7354)
                               , Tuple.Create(Tuple.Create("", 7327), Tuple.Create<System.Object, System.Int32>(keyUser.FullName, 7327), false)
);

WriteLiteral(">");

                                                                                     Write(keyUser.FullName_LastNameFirst);

WriteLiteral("</a>\r\n");

                    }

                }

            }

WriteLiteral("            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:left;\"");

WriteLiteral("></div>\r\n        <div>\r\n            <div");

WriteLiteral(" style=\"float:left;width:150px;\"");

WriteLiteral("><strong>");

      Write(LocalResources.Inventory.ConfigurationItem.New.TechnicalSupports);

WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

            // Technical support users are rendered exactly like the users list above: one lookup
            // per entry, and unknown keys skipped.
            if (Model.Supports != null)
            {

                foreach (var support in Model.Supports)
                {

                    var supportUser = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(support.UserKey);

                    if (supportUser != null)
                    {

WriteLiteral("                            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(" data-userproviderkey=\"");

                                                              Write(support.UserKey);

WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8197), Tuple.Create("\"", 8232)
                               , Tuple.Create(Tuple.Create("", 8205), Tuple.Create<System.Object, System.Int32>(supportUser.FullName, 8205), false)
);

WriteLiteral(">");

                                                                                     Write(supportUser.FullName_LastNameFirst);

WriteLiteral("</a>\r\n");

                    }

                }

            }

WriteLiteral("            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:left;\"");

WriteLiteral("></div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_b\"");

// The script binds this button through a handler delegated from #tab_b, so the binding still works
// if the tab's contents are replaced.
WriteLiteral(">\r\n        <button");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" id=\"AddNewRelationship\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

      Write(LocalResources.Inventory.ConfigurationItem.Detail.NewRelationship);

WriteLiteral("</button>\r\n        <div");

// ReloadRelationship replaces this container's contents after a relationship is added.
WriteLiteral(" id=\"relationships\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

       // Supplies the first rendering of the relationship list; later updates come from the
       // Relationships action.
       Write(Html.Partial("_Relationship", Model));

WriteLiteral("\r\n        </div>\r\n\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_c\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

   Write(Html.Partial("_RelationshipSoftware", Model));

WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_d\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

   Write(Html.Partial("_RelationshipComponents", Model));

WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_e\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

   Write(Html.Partial("_RelationshipInstalls", Model));

WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_f\"");

WriteLiteral(">\r\n        <table");

// Empty table and pager; the audits jqGrid fills them from InventoryAudits once the page has
// loaded.
WriteLiteral(" id=\"jqGridAudits\"");

WriteLiteral("></table>\r\n        <div");

WriteLiteral(" id=\"jqGridPagerAudits\"");

WriteLiteral("></div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_g\"");

WriteLiteral(">\r\n        <p></p>\r\n        <p");

// Hidden by default; the audits grid's loadComplete toggles it.
WriteLiteral(" class=\"hidden valid-error not-see-all-tickets\"");

WriteLiteral(">Nemáte přístup ke všem požadavkům s uživatelem</p>\r\n        <table");

// Stays empty until initTicketGrid runs on the first click of the Tickets tab.
WriteLiteral(" id=\"jqGridTickets\"");

WriteLiteral("></table>\r\n        <div");

WriteLiteral(" id=\"jqGridPagerTickets\"");

WriteLiteral("></div>\r\n    </div>\r\n</div>\r\n\r\n\r\n<div");

// Holds no content until the AddNewRelationship handler loads the relationship choices into it
// over AJAX.
WriteLiteral(" id=\"dialogAddRelation\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9526), Tuple.Create("\"", 9600)
, Tuple.Create(Tuple.Create("", 9534), Tuple.Create<System.Object, System.Int32>(LocalResources.Inventory.ConfigurationItem.Detail.AddRelationship
, 9534), false)
);

WriteLiteral(">\r\n</div>\r\n\r\n<input");

// These two hidden inputs carry the chosen relationship id and its inversion flag from the first
// dialog to the AddRelationship post made by the second dialog.
WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"relationshipId\"");

WriteLiteral(" />\r\n<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"relationshipInversion\"");

WriteLiteral(" />\r\n\r\n<div");

// The second dialog, filled by SelectConfigurationItem with the list of items that can be the
// relationship target.
WriteLiteral(" id=\"dialogSelectConfigurationItem\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9752), Tuple.Create("\"", 9826)
, Tuple.Create(Tuple.Create("", 9760), Tuple.Create<System.Object, System.Int32>(LocalResources.Inventory.ConfigurationItem.Detail.AddRelationship
, 9760), false)
);

WriteLiteral(">\r\n</div>\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The item id is written as a bare JavaScript number; the script uses it for the AddRelationship
// post and for the Relationships reload.
WriteLiteral(">\r\n    var id = ");

      Write(Model.Id);

// ticketGridWasInit is the guard that makes initTicketGrid build the ticket grid only once.
WriteLiteral(";\r\n    var ticketGridWasInit = false;\r\n    var urlForTicketGrid = \'");

                    Write(Url.Action("InventoryTickets", new { Id = Model.Id }));

WriteLiteral("\';\r\n    var urlForAuditsGrid = \'");

                     Write(Url.Action("InventoryAudits", new { Id = Model.Id }));

// Both empty-message divs are created detached and hidden. They are inserted after their grid's
// parent later, and shown only when a load returns no rows.
WriteLiteral("\';\r\n    var emptyMsgTicketsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

                                                 Write(LocalResources.Inventory.ConfigurationItem.Detail.ThereIsNoTicket);

WriteLiteral("</span></div>\");\r\n    var emptyMsgAuditsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

                                                  Write(LocalResources.Inventory.ConfigurationItem.Detail.ThereIsNoAudit);

// At document ready the script opens the relationships tab when the URL hash is #tab_b and wires
// Bootstrap tab switching. It then builds the audits grid from the InventoryAudits URL, with
// localized column labels written between the literal pieces.
WriteLiteral("</span></div>\");\r\n\r\n    $(document).ready(function () {\r\n        if(window.location.hash == \"#tab_b\")\r\n        {\r\n            var test = $(\'.nav-tabs a:eq(1)\');\r\n            $(\'.nav-tabs a:eq(1)\').trigger( \"click\" );;\r\n        }\r\n\r\n        $(\'.nav-tabs a\').click(function (e) {\r\n            e.preventDefault()\r\n            $(this).tab(\'show\')\r\n        });\r\n\r\n        $(\"#jqGridAudits\").jqGrid({\r\n            url: urlForAuditsGrid,\r\n            mtype: \"GET\",\r\n            styleUI: \'Bootstrap\',\r\n            datatype: \"json\",\r\n            colModel: [\r\n              { label: \'");

                Write(LocalResources.Inventory.ConfigurationItem.Detail.User);

WriteLiteral("\', name: \'SubmitterFullName\', formatter: submitterFormat, width: 80},\r\n              { label: \'");

                  Write(LocalResources.Inventory.ConfigurationItem.Detail.Sourcer);

WriteLiteral("\', name: \'Source\', formatter: sourceFormat, width: 150, sortable: false},\r\n              { label: \'");

                  Write(LocalResources.Inventory.ConfigurationItem.Detail.Action);

WriteLiteral("\', name: \'Action\', width: 100, sortable: false},\r\n              { label: \'");

                  Write(LocalResources.Inventory.ConfigurationItem.Detail.Date);

WriteLiteral("\', name: \'AddDateUtc\', width: 90},\r\n              { label: \'");

                  Write(LocalResources.Inventory.ConfigurationItem.Detail.Message);

// The audits grid pages 20 rows by default. After each load it sets the audit badge to the record
// count and swaps the table for the empty message when no rows arrive. Its width comes from the
// element with id InternalNotification_Layout, so that element must exist or the [0] lookup
// throws. The first dialog's OK button copies the checked relationship radio's data-val and
// data-inversion into the hidden inputs, then opens the item picker. With nothing checked, it
// shows #relationshipSelectItem instead.
WriteLiteral("', name: 'Message', width: 180},\r\n            ],\r\n            shrinkToFit: true,\r\n            sortname: 'Id',\r\n            autowidth: true,\r\n            height: 'auto',\r\n            rowNum: 20,\r\n            scrollOffset: 0,\r\n            rowList: [20, 30, 50],\r\n            loadComplete: function (data) {\r\n                $(\"#auditscount\").text(data.records);\r\n                initBsTooltip();\r\n                $(\".not-see-all-tickets\").toggle(data.records != data.totalTicketCount);\r\n                var ts = this;\r\n                if (ts.p.reccount === 0) {\r\n                    $(this).hide();\r\n                    emptyMsgAuditsDiv.show();\r\n                } else {\r\n                    $(this).show();\r\n                    emptyMsgAuditsDiv.hide();\r\n                }\r\n            },\r\n            pager: \"#jqGridPagerAudits\",\r\n        });\r\n\r\n        //$('#jqGridAudits').jqGrid('filterToolbar');\r\n\r\n        emptyMsgAuditsDiv.insertAfter( $(\"#jqGridAudits\").parent());\r\n        $(\"#jqGridAudits\").setGridWidth($(\"#InternalNotification_Layout\")[0].offsetWidth);\r\n\r\n\r\n        $('#jqGridAudits').jqGrid('navGrid', \"#jqGridPagerAudits\", {\r\n            search: false, // show search button on the toolbar\r\n            add: false,\r\n            edit: false,\r\n            del: false,\r\n            refresh: true\r\n        });\r\n\r\n        $(\"#dialogAddRelation\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n                    text: Localization_Ok,\r\n                    click: function () {\r\n\r\n                        var val = $('input:radio[name=relationships]:checked').val();\r\n\r\n                        if(val != undefined) {\r\n                            $(\"#relationshipId\").val($('input:radio[name=relationships]:checked').data(\"val\"));\r\n                            $(\"#relationshipInversion\").val($('input:radio[name=relationships]:checked').data(\"inversion\"));\r\n                            $(this).dialog(\"close\");\r\n                            SelectConfigurationItem();\r\n                        }\r\n                        else\r\n                        {\r\n                            $(\"#relationshipSelectItem\").css(\"display\", \"\");\r\n                        }\r\n                    }\r\n                },\r\n                {\r\n                    text: Localization_Cancel,\r\n                    click: function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            ]\r\n        });\r\n\r\n        $(\"#dialogSelectConfigurationItem\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n                    text: '");

                // Label of the second dialog's confirm button, written raw into a single-quoted
                // JavaScript string.
                Write(Html.Raw(GlobalResources.Global.Select));

// The confirm button posts IdOriginal, ToId, RelationshipId and RelationshipInversion as JSON to
// AddRelationship. It reloads the relationships pane on success and alerts the response text on
// error. The dialog closes right after the request starts, without waiting for the reply. Both
// loaders, GetRelationship and PartialconfigurationItem, close and reopen their dialog after the
// content arrives so it is recentered on the new size. RQ_URL and the Localization_ globals are
// read from the page.
WriteLiteral("',\r\n                    click: function () {\r\n                        var val = $('input:radio[name=configurationItems]:checked').val();\r\n                        if(val != undefined)\r\n                        {\r\n                            $(this).html('<div class=\"loading-32\"></div>');\r\n                            $.ajax({\r\n                                url: RQ_URL + \"/Inventory/ConfigurationItem/AddRelationship\",\r\n                                type: \"POST\",\r\n                                data: JSON.stringify({\r\n                                    IdOriginal: id,\r\n                                    ToId: val,\r\n                                    RelationshipId: $(\"#relationshipId\").val(),\r\n                                    RelationshipInversion:$(\"#relationshipInversion\").val(),\r\n                                }),\r\n                                dataType: \"json\",\r\n                                contentType: \"application/json; charset=utf-8\",\r\n                                success : function () { ReloadRelationship(); },\r\n                                error: function (error) { alert(error.responseText); },\r\n                            });\r\n                            $(this).dialog(\"close\");\r\n                        }\r\n                        $(\"#spanConfigurationItemRequired\").show();\r\n                    }\r\n                },\r\n                {\r\n                    text: Localization_Cancel,\r\n                    click: function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            ]\r\n        });\r\n\r\n        $(\"#tab_b\").on('click', '#AddNewRelationship', function () { //dynamically created elements - needs .on instead of .click event\r\n\r\n            $(\"#dialogAddRelation\").html('<div class=\"loading-32\"></div>');\r\n            $(\"#dialogAddRelation\").dialog('open');\r\n\r\n            var realtionshipId = $(\"#relationshipId\").val();\r\n\r\n            $(\"#dialogAddRelation\").load(RQ_URL + \"/Inventory/ConfigurationItem/GetRelationship\", null, function () {\r\n                $(\"#dialogAddRelation\").dialog('close');\r\n                $(\"#dialogAddRelation\").dialog('open'); //recenter\r\n            });\r\n        });\r\n    });\r\n\r\n    function SelectConfigurationItem()\r\n    {\r\n        $(\"#dialogSelectConfigurationItem\").html('<div class=\"loading-32\"></div>');\r\n        $(\"#dialogSelectConfigurationItem\").dialog('open');\r\n\r\n        $(\"#dialogSelectConfigurationItem\").load(RQ_URL + \"/Inventory/ConfigurationItem/PartialconfigurationItem\", null, function () {\r\n            $(\"#dialogSelectConfigurationItem\").dialog('close');\r\n            $(\"#dialogSelectConfigurationItem\").dialog('open'); //recenter\r\n\r\n        });\r\n    }\r\n\r\n    function ReloadRelationship()\r\n    {\r\n        $(\"#relationships\").load('");

  // The client appends the id after this URL, so an item with id 42 reloads from
  // ".../Relationships/42".
  Write(Url.Action("Relationships"));

// The flag is set before the grid is built, so any later click on the Tickets tab does nothing.
// The ticket grid reads from the InventoryTickets URL.
WriteLiteral("' + \"/\" + id);\r\n    }\r\n\r\n    function initTicketGrid(){\r\n        if(!ticketGridWasInit)\r\n        {\r\n            ticketGridWasInit = true;\r\n            $(\"#jqGridTickets\").jqGrid({\r\n                url: urlForTicketGrid,\r\n                mtype: \"GET\",\r\n                styleUI: 'Bootstrap',\r\n                datatype: \"json\",\r\n                colModel: [\r\n                  { label: '");

                    Write(LocalResources.Customer.Edit.ID);

WriteLiteral("', name: 'TicketREF', width: 110, formatter: ticketIdRefFormat},\r\n                  { label: '");

                      Write(LocalResources.Customer.Edit.CreatedDate);

// The creation-date filter gets a datepicker. On Enter or on blur, any text that validDateInput
// rejects is cleared before filtering.
WriteLiteral("', name: 'CreateDate', formatter: createDateFormat, width: 160,\r\n                      searchoptions: {\r\n                          dataInit: function(element){\r\n                              $(element).datepicker({ });\r\n                              $(element).keypress(function(e) {\r\n                                  if(e.which == 13) {\r\n                                      if(!validDateInput($(element).val())){\r\n                                          $(element).val(\"\");\r\n                                      }\r\n                                  }\r\n                              });\r\n                              $(element).blur(function(e) {\r\n                                  if(!validDateInput($(element).val())){\r\n                                      $(element).val(\"\");\r\n                                  }\r\n                              });\r\n                          }\r\n                      }\r\n                  },\r\n                  { label: '");

                       Write(LocalResources.Customer.Edit.Subject);

WriteLiteral("', name: 'Subject', formatter: subjectFormat, width: 150},\r\n                  { label: '");

      Write(LocalResources.Customer.Edit.Solver);

WriteLiteral("', name: 'SolverFullName', formatter: solverFormat, width: 150},\r\n                  { label: '");

                 Write(LocalResources.Customer.Edit.SubmitterFullName);

WriteLiteral("', name: 'SubmitterFullName', formatter: submitterFormat, width: 150},\r\n                  { label: '");

               Write(LocalResources.Customer.Edit.TicketType);

// The select filter's value string begins with an empty-valued option that matches everything,
// followed by the ";value:text" pairs; the filter uses only the 'eq' operator.
WriteLiteral("', name: 'TicketType', formatter: ticketTypeFormat, stype: 'select', searchoptions:{ sopt:['eq'], value: ':Všechny'+'");

                                                                                                                                           // Written raw so the ':' and ';' separators and the
                                                                                                                                           // localized texts reach the script unencoded.
                                                                                                                                           Write(Html.Raw(ticketTypeFilter));

WriteLiteral("' }, width: 180},\r\n                  { label: '");

               Write(LocalResources.Customer.Edit.State);

WriteLiteral("', name: 'TicketSummaryState', formatter: ticketSummaryStateFormat, stype: 'select', searchoptions:{ sopt:['eq'], value: ':Všechny'+'");

                                                                                                                                                                                                                            Write(Html.Raw(ticketSummaryStateFilter));

// The ticket grid matches the audits grid in paging, count badge and empty message, but also turns
// on the filter toolbar. sourceFormat links an audit's source to that item's detail page, and
// ticketIdRefFormat links a ticket reference to its ticket page. subjectFormat HTML-encodes the
// subject, making it a link only when CanAccessTicket is true and otherwise a span with a tooltip.
WriteLiteral("' }, width: 180}\r\n                ],\r\n                shrinkToFit: true,\r\n                sortname: 'Id',\r\n                autowidth: true,\r\n                height: 'auto',\r\n                rowNum: 20,\r\n                scrollOffset: 0,\r\n                rowList: [20, 30, 50],\r\n                loadComplete: function (data) {\r\n                    $(\"#ticketcount\").text(data.records);\r\n                    initBsTooltip();\r\n                    var ts = this;\r\n                    if (ts.p.reccount === 0) {\r\n                        $(this).hide();\r\n                        emptyMsgTicketsDiv.show();\r\n                    } else {\r\n                        $(this).show();\r\n                        emptyMsgTicketsDiv.hide();\r\n                    }\r\n                },\r\n                pager: \"#jqGridPagerTickets\",\r\n            });\r\n\r\n            $('#jqGridTickets').jqGrid('filterToolbar');\r\n\r\n            emptyMsgTicketsDiv.insertAfter( $(\"#jqGridTickets\").parent());\r\n            $(\"#jqGridTickets\").setGridWidth($(\"#InternalNotification_Layout\")[0].offsetWidth);\r\n\r\n\r\n            $('#jqGridTickets').jqGrid('navGrid', \"#jqGridPagerTickets\", {\r\n                search: false, // show search button on the toolbar\r\n                add: false,\r\n                edit: false,\r\n                del: false,\r\n                refresh: true\r\n            });\r\n        }\r\n    }\r\n\r\n    function sourceFormat(cellValue, options, rowObject){\r\n        return \"<a href='\"+RQ_URL + \"/Inventory/ConfigurationItem/Detail/\" + rowObject.SourceId +\"'>\"+cellValue+\"</a>\";\r\n    }\r\n\r\n    function ticketIdRefFormat(cellValue, options, rowObject){\r\n        var subjectHtml = \"<a href='\"+RQ_URL + \"/Tickets/Show/\" + rowObject.TicketREF +\"'>\"+cellValue+\"</a>\";\r\n        return subjectHtml;\r\n    }\r\n\r\n    function subjectFormat(cellValue, options, rowObject){\r\n        var subjectHtml = rowObject.CanAccessTicket == true ? \"<a href='\"+RQ_URL + \"/Tickets/Show/\" + rowObject.TicketREF +\"'>\"+$.jgrid.htmlEncode(cellValue)+\"</a>\" : \"<span data-toggle='tooltip' title='");

      Write(Html.Raw(LocalResources.Customer.Edit.YouCanNotAccessRequest));

// solverFormat shows the localized "without solver" text when the cell is null and a user-info
// link otherwise. submitterFormat returns an empty string for null.
WriteLiteral("'> \" +$.jgrid.htmlEncode(cellValue) + \"</span>\";\r\n        return subjectHtml;\r\n    }\r\n\r\n    function solverFormat(cellValue, options, rowObject){\r\n        var solverHtml = cellValue != null ? \"<a href='javascript:void(0)' class='user-info' data-userproviderkey='\"+rowObject.SolverKey+\"'>\"+cellValue+\"</a>\" : \"");

      Write(Html.Raw(LocalResources.Customer.Edit.WithoutSolver));

// The date, type and state formatters ignore the cell value and return preformatted text fields
// from the row object instead.
WriteLiteral("\";\r\n        return solverHtml;\r\n    }\r\n\r\n    function submitterFormat(cellValue, options, rowObject){\r\n        var solverHtml = cellValue != null ? \"<a href='javascript:void(0)' class='user-info' data-userproviderkey='\"+rowObject.SubmitterKey+\"'>\"+cellValue+\"</a>\" : \"\";\r\n        return solverHtml;\r\n    }\r\n\r\n    function createDateFormat(cellValue, options, rowObject){\r\n        var createDateHtml =  rowObject.CreateDate;\r\n        return createDateHtml;\r\n    }\r\n\r\n    function ticketTypeFormat(cellValue, options, rowObject){\r\n        var ticketTypeHtml =  rowObject.TicketTypeText;\r\n        return ticketTypeHtml;\r\n    }\r\n\r\n    function ticketSummaryStateFormat(cellValue, options, rowObject){\r\n        var ticketSummaryStateTextHtml =  rowObject.TicketSummaryStateText;\r\n        return ticketSummaryStateTextHtml;\r\n    }\r\n</script>\r\n\r\n");

}
    }
}
#pragma warning restore 1591
