/*
 * Renders one node of an inventory category tree and, through recursion, every node below it. Each
 * node has a header row with an icon, the category name and a badge giving the number of values in
 * its whole subtree, as counted by CountChildren. The node gets the select class when its id
 * matches ViewBag.SelectedCategoryId. Child categories are rendered, sorted by name, by calling
 * this same partial for each child inside a container that starts hidden. Both clickable parts of
 * the header call displayOrHideNodes with the node's id.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Infrastructure;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Security;
using System.Web.WebPages;
using Requestor.Application.Core;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;

namespace ASP {
    using RequestorWebMVC;
public class _Page_Areas_Inventory_Views_ConfigurationItem__SubCategory_cshtml : System.Web.Mvc.WebViewPage<Requestor.Domain.Model.Entities.InventoryCategory> {
    /// <summary>
    /// Counts values across the category and all its descendants, depth first: each call adds its
    /// own Values.Count to the totals returned by its children. Example: 2 values here, a child
    /// with 3 and a grandchild with 1 give 2 + (3 + (1)) = 6. The walk ends only if the Children
    /// links form a tree with no cycles.
    /// </summary>
    public int CountChildren(InventoryCategory category)
    {
        var count = 0;
        foreach (var subCategory in category.Children)
        {
            count += CountChildren(subCategory);
        }
        return category.Values.Count + count;            
    }
public _Page_Areas_Inventory_Views_ConfigurationItem__SubCategory_cshtml()  {
}
protected global_asax ApplicationInstance {
    get {
        return ((global_asax)(Context.ApplicationInstance));
    }
}
public override void Execute() {
WriteLiteral("<div ");

 // The null test runs first because casting a null ViewBag value to int throws. When no category
 // is selected, no node gets the select class.
 Write(Html.Raw((ViewBag.SelectedCategoryId != null && Model.Id == (int)ViewBag.SelectedCategoryId ? " class=\"inventory-menu-div select\"" : " class=\"inventory-menu-div\""))); 

WriteLiteral(">\r\n    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 251), Tuple.Create("\"", 280)
    
    #line 14 "..\..\Areas\Inventory\Views\ConfigurationItem\_SubCategory.cshtml"
, Tuple.Create(Tuple.Create("", 256), Tuple.Create("InventoryItem", 256), true)
, Tuple.Create(Tuple.Create("", 269), Tuple.Create<System.Object, System.Int32>(Model.Id
    
    #line default
    #line hidden
, 269), false)
);

WriteLiteral(" class=\"inventory-category-menu-div-item\"");

WriteLiteral(">\r\n        <span");

WriteAttribute("id", Tuple.Create(" id=\"", 338), Tuple.Create("\"", 359)
    
    #line 15 "..\..\Areas\Inventory\Views\ConfigurationItem\_SubCategory.cshtml"
, Tuple.Create(Tuple.Create("", 343), Tuple.Create("arrow", 343), true)
, Tuple.Create(Tuple.Create("", 348), Tuple.Create<System.Object, System.Int32>(Model.Id
    
    #line default
    #line hidden
, 348), false)
);

WriteLiteral(" class=\"arrow-right-tree inventory-picture\"");

// A category with an image shows it as a background loaded from the GetIcon action for this id.
// Otherwise the style adds nothing and the icon below is drawn instead.
WriteAttribute("style", Tuple.Create(" style=\"", 403), Tuple.Create("\"", 536)
, Tuple.Create(Tuple.Create("", 411), Tuple.Create("float:left;", 411), true)
    
    #line 15 "..\..\Areas\Inventory\Views\ConfigurationItem\_SubCategory.cshtml"
, Tuple.Create(Tuple.Create("", 422), Tuple.Create<System.Object, System.Int32>((Model.Image != null ? "background-image:url('../Inventory/InventoryAdministration/GetIcon/" + Model.Id + "');" : "")
    
    #line default
    #line hidden
, 422), false)
);

WriteAttribute("onclick", Tuple.Create(" onclick=\"", 537), Tuple.Create("\"", 576)
, Tuple.Create(Tuple.Create("", 547), Tuple.Create("displayOrHideNodes(", 547), true)
    
    #line 15 "..\..\Areas\Inventory\Views\ConfigurationItem\_SubCategory.cshtml"
, Tuple.Create(Tuple.Create("", 566), Tuple.Create<System.Object, System.Int32>(Model.Id
    
    #line default
    #line hidden
, 566), false)
, Tuple.Create(Tuple.Create("", 575), Tuple.Create(")", 575), true)
);

WriteLiteral(">");

            
            #line 15 "..\..\Areas\Inventory\Views\ConfigurationItem\_SubCategory.cshtml"
                                                                                                                                                                                                                  // The fallback icon appears only for categories
                                                                                                                                                                                                                  // without an image, the same case where the
                                                                                                                                                                                                                  // background style above is empty.
                                                                                                                                                                                                                  if (Model.Image == null)
                                                                                                                                                                                                                  {

            
            #line default
            #line hidden
WriteLiteral("<i");

WriteLiteral(" class=\"fa fa-archive fa-2x inventory-default-icon-tree\"");

WriteLiteral("></i>");

            
            #line 15 "..\..\Areas\Inventory\Views\ConfigurationItem\_SubCategory.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                      }

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        <div");

WriteLiteral(" style=\"float:left;width: calc(100% - 30px);\"");

// The name area calls the same handler as the arrow, so clicking either part of the row acts on
// the same node.
WriteAttribute("onclick", Tuple.Create(" onclick=\"", 735), Tuple.Create("\"", 774)
, Tuple.Create(Tuple.Create("", 745), Tuple.Create("displayOrHideNodes(", 745), true)
    
    #line 16 "..\..\Areas\Inventory\Views\ConfigurationItem\_SubCategory.cshtml"
, Tuple.Create(Tuple.Create("", 764), Tuple.Create<System.Object, System.Int32>(Model.Id
    
    #line default
    #line hidden
, 764), false)
, Tuple.Create(Tuple.Create("", 773), Tuple.Create(")", 773), true)
);

WriteLiteral(">\r\n            <span");

WriteLiteral(" class=\"inventory-category-menu-name\"");

WriteLiteral(" style=\"margin-left:10px;\"");

WriteLiteral(">");

 Write(Model.Name);

WriteLiteral(" </span>\r\n            <span");

WriteLiteral(" class=\"badge inventory-configuration-item-count\"");

WriteLiteral(" style=\"display: inline;\"");

WriteLiteral(">");

 // The badge counts values in the whole subtree, not only those linked directly to this category.
 Write(CountChildren(Model));

WriteLiteral("</span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"clear:both;\"");

WriteLiteral("></div>\r\n    </div>\r\n");

 // Leaf categories get no child container at all.
 if (Model.Children.Count > 0)
{

WriteLiteral("        <div");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(">\r\n");

 foreach (var category in Model.Children.OrderBy(x => x.Name))
{

 
// Each child is rendered by this same view, so the HTML nesting follows the category tree. The
// child's view data copies these ViewBag entries, so the selection check works at every depth.
Write(Html.Partial("_SubCategory", category));

 
}

WriteLiteral("        </div>\r\n");

}

WriteLiteral("</div>\r\n\r\n");

}
}
}
