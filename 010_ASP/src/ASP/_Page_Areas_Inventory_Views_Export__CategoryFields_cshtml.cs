/*
 * Renders, for one inventory category, the export form controls that let a user pick which fields
 * to include. Execute first renders the same partial for the parent category, which in turn
 * renders its own parent, so ancestor blocks come before the category's own block. Each block uses
 * a higher position in the FieldValues list. The position comes from the ViewData "index" entry
 * and is shifted by the number of ancestors before this category's inputs are written. Each shown
 * field posts a hidden type, an id, one or two checkboxes and, for ordinary fields, a name, all
 * under FieldValues[position].Items[field index], so the values for one item group together.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Requestor;
    
    /// <summary>
    /// The model is the category being rendered. Model, Model.Fields and each entry's Field are
    /// dereferenced without null checks, so a null there throws NullReferenceException.
    /// </summary>
    public class _Page_Areas_Inventory_Views_Export__CategoryFields_cshtml : System.Web.Mvc.WebViewPage<Requestor.Domain.Model.Entities.InventoryCategory>
    {
        
        public _Page_Areas_Inventory_Views_Export__CategoryFields_cshtml()
        {
        }
        
        /// <summary>
        /// Casts the running application object to global_asax; the cast throws
        /// InvalidCastException if the application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes straight to the current output in a fixed order: parent blocks first, then this
        /// category's heading and inputs.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 3 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"

// A missing entry gives position 0. A string entry such as "3" is parsed, and text that is not a
// number throws FormatException.
int index = ViewData["index"] == null ? 0 : Convert.ToInt32(ViewData["index"]);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 6 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
 // Recursion stops at the root category, whose Parent is null; a root writes its fields at the
 // incoming position unchanged.
 if(Model.Parent != null)
{

            
            #line default
            #line hidden
            
            #line 8 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
// The parent gets a fresh dictionary holding only the incoming position. Other ViewData entries of
// this page are not passed up, and the parent's own shift of its ViewData stays inside the
// parent's rendering.
Write(Html.Partial("_CategoryFields",Model.Parent, new ViewDataDictionary {{"index", index}}));

            
            #line default
            #line hidden
            
            #line 8 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                                                             
    // This changes this page's ViewData only and does not touch the local index. Convert.ToInt32
    // of a null entry gives 0, so a missing entry becomes the number of parents. For example, a caller passing 2 to a
    // category that has a parent renders the parent with 2, then uses 3 for this category's own
    // fields.
    int depth = 0;
    // Counts every ancestor, not just the direct parent. With a grandparent and an incoming 2, the
    // grandparent renders at 2, the parent at 2+1=3 and this category at 2+2=4, so root to leaf
    // take consecutive positions.
    for (var p = Model.Parent; p != null; p = p.Parent) depth++;
    ViewData["index"] = (Convert.ToInt32(ViewData["index"]) + depth);
}

            
            #line default
            #line hidden
            
            #line 11 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
 // The count is taken before the Pictures and Attachments filter, so a category holding only those
 // types still gets its heading and an empty block.
 if (Model.Fields.Count > 0)
{
    // Re-reads the shifted value. Without this line the local index would still hold the incoming
    // position, and this block would share a position with the root ancestor.
    index = Convert.ToInt32(ViewData["index"]);
            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" style=\"margin-bottom:10px;\"");

WriteLiteral(">\r\n        <hr");

WriteLiteral(" class=\"hr-edge\"");

WriteLiteral(">\r\n        <h2>");

            
            #line 14 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
       Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral(" </h2>\r\n");

            
            #line 15 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
        

            
            #line default
            #line hidden
            
            #line 15 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
         // Pictures and Attachments fields get no controls. The rest are ordered by their Index,
         // which is also the Items key in every input name, so all inputs of one field land under
         // one item.
         foreach (var field in Model.Fields.Where(wh => wh.Field.Type != Requestor.Domain.Model.Enumerations.InventoryFieldTypeEnum.Pictures && wh.Field.Type != Requestor.Domain.Model.Enumerations.InventoryFieldTypeEnum.Attachments).OrderBy(or => or.Index))
        {

            
            #line default
            #line hidden
WriteLiteral("            <input");

WriteLiteral(" type=\"hidden\"");

// Hidden input posting the field type, written before the branch so both kinds of field carry it;
// the value is HTML-encoded.
WriteAttribute("value", Tuple.Create(" value=\"", 840), Tuple.Create("\"", 865)
            
            #line 17 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
, Tuple.Create(Tuple.Create("", 848), Tuple.Create<System.Object, System.Int32>(field.Field.Type
            
            #line default
            #line hidden
, 848), false)
);

// The name follows FieldValues[index].Items[field.Index].Type, for example
// FieldValues[3].Items[5].Type for position 3 and field index 5.
WriteAttribute("name", Tuple.Create(" name=\"", 866), Tuple.Create("\"", 917)
, Tuple.Create(Tuple.Create("", 873), Tuple.Create("FieldValues[", 873), true)
            
            #line 17 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                            , Tuple.Create(Tuple.Create("", 885), Tuple.Create<System.Object, System.Int32>(index
            
            #line default
            #line hidden
, 885), false)
, Tuple.Create(Tuple.Create("", 891), Tuple.Create("].Items[", 891), true)
            
            #line 17 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                       , Tuple.Create(Tuple.Create("", 899), Tuple.Create<System.Object, System.Int32>(field.Index
            
            #line default
            #line hidden
, 899), false)
, Tuple.Create(Tuple.Create("", 911), Tuple.Create("].Type", 911), true)
);

WriteLiteral(" />\r\n");

            
            #line 18 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
            // Product-and-vendor fields get two checkboxes with localized labels and post no
            // hidden Name.
            if (field.Field.Type == Requestor.Domain.Model.Enumerations.InventoryFieldTypeEnum.ProductAndVendor)
            {

            
            #line default
            #line hidden
            
            #line 20 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
// Html.CheckBox also writes a hidden false input with the same name, so an unchecked box still
// posts false.
Write(Html.CheckBox("FieldValues[" + index + "].Items["+ field.Index+ "].Selected"));

            
            #line default
            #line hidden
            
            #line 20 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                                                              
            
            #line default
            #line hidden
            
            #line 21 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
       // Localized label text written right after the checkbox, not wrapped in a label element.
       Write(LocalResources.Inventory.ConfigurationItem.New.Product);

            
            #line default
            #line hidden
            
            #line 21 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                                   
            
            #line default
            #line hidden
            
            #line 22 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
       // SelectedVendor is a second flag for the same item, next to Selected, built with the same
       // position and field index.
       Write(Html.CheckBox("FieldValues["  + index + "].Items["+ field.Index+ "].SelectedVendor"));

            
            #line default
            #line hidden
            
            #line 22 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                                                                    
            
            #line default
            #line hidden
            
            #line 23 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
       Write(LocalResources.Inventory.ConfigurationItem.New.Vendor);

            
            #line default
            #line hidden
            
            #line 23 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                                  

            
            #line default
            #line hidden
WriteLiteral("                <input");

WriteLiteral(" type=\"hidden\"");

// Posts the field's Id under the same item, tying the flags posted for this item to that field.
WriteAttribute("value", Tuple.Create(" value=\"", 1449), Tuple.Create("\"", 1472)
            
            #line 24 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
, Tuple.Create(Tuple.Create("", 1457), Tuple.Create<System.Object, System.Int32>(field.Field.Id
            
            #line default
            #line hidden
, 1457), false)
);

WriteAttribute("name", Tuple.Create(" name=\"", 1473), Tuple.Create("\"", 1522)
, Tuple.Create(Tuple.Create("", 1480), Tuple.Create("FieldValues[", 1480), true)
            
            #line 24 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                            , Tuple.Create(Tuple.Create("", 1492), Tuple.Create<System.Object, System.Int32>(index
            
            #line default
            #line hidden
, 1492), false)
, Tuple.Create(Tuple.Create("", 1498), Tuple.Create("].Items[", 1498), true)
            
            #line 24 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                       , Tuple.Create(Tuple.Create("", 1506), Tuple.Create<System.Object, System.Int32>(field.Index
            
            #line default
            #line hidden
, 1506), false)
, Tuple.Create(Tuple.Create("", 1518), Tuple.Create("].Id", 1518), true)
);

WriteLiteral(" />\r\n");

            
            #line 25 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
            
            #line 28 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
// Ordinary fields get a single Selected checkbox labeled by the field's own name.
Write(Html.CheckBox("FieldValues[" + index + "].Items["+ field.Index+ "].Selected"));

            
            #line default
            #line hidden
            
            #line 28 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                                                              
            
            #line default
            #line hidden
            
            #line 29 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
       Write(field.Field.Name);

            
            #line default
            #line hidden
            
            #line 29 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                           

            
            #line default
            #line hidden
WriteLiteral("                <input");

WriteLiteral(" type=\"hidden\"");

// Same Id input as in the product-and-vendor branch, with the same name pattern ending in Id.
WriteAttribute("value", Tuple.Create(" value=\"", 1747), Tuple.Create("\"", 1770)
            
            #line 30 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
, Tuple.Create(Tuple.Create("", 1755), Tuple.Create<System.Object, System.Int32>(field.Field.Id
            
            #line default
            #line hidden
, 1755), false)
);

WriteAttribute("name", Tuple.Create(" name=\"", 1771), Tuple.Create("\"", 1820)
, Tuple.Create(Tuple.Create("", 1778), Tuple.Create("FieldValues[", 1778), true)
            
            #line 30 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                             , Tuple.Create(Tuple.Create("", 1790), Tuple.Create<System.Object, System.Int32>(index
            
            #line default
            #line hidden
, 1790), false)
, Tuple.Create(Tuple.Create("", 1796), Tuple.Create("].Items[", 1796), true)
            
            #line 30 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                        , Tuple.Create(Tuple.Create("", 1804), Tuple.Create<System.Object, System.Int32>(field.Index
            
            #line default
            #line hidden
, 1804), false)
, Tuple.Create(Tuple.Create("", 1816), Tuple.Create("].Id", 1816), true)
);

WriteLiteral(" />\r\n                <input");

WriteLiteral(" type=\"hidden\"");

// Posts the field's name, HTML-encoded, as FieldValues[index].Items[field.Index].Name; only this
// branch sends it.
WriteAttribute("value", Tuple.Create(" value=\"", 1862), Tuple.Create("\"", 1887)
            
            #line 31 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
, Tuple.Create(Tuple.Create("", 1870), Tuple.Create<System.Object, System.Int32>(field.Field.Name
            
            #line default
            #line hidden
, 1870), false)
);

WriteAttribute("name", Tuple.Create(" name=\"", 1888), Tuple.Create("\"", 1939)
, Tuple.Create(Tuple.Create("", 1895), Tuple.Create("FieldValues[", 1895), true)
            
            #line 31 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                             , Tuple.Create(Tuple.Create("", 1907), Tuple.Create<System.Object, System.Int32>(index
            
            #line default
            #line hidden
, 1907), false)
, Tuple.Create(Tuple.Create("", 1913), Tuple.Create("].Items[", 1913), true)
            
            #line 31 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
                                                        , Tuple.Create(Tuple.Create("", 1921), Tuple.Create<System.Object, System.Int32>(field.Index
            
            #line default
            #line hidden
, 1921), false)
, Tuple.Create(Tuple.Create("", 1933), Tuple.Create("].Name", 1933), true)
);

WriteLiteral(" />\r\n");

            
            #line 32 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
            }
        }
            
            #line default
            #line hidden
// Closes the block opened before the heading. It is written only when Fields had at least one
// entry.
WriteLiteral("    </div>\r\n");

            
            #line 35 "..\..\Areas\Inventory\Views\Export\_CategoryFields.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
