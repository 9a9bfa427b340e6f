/*
 * Renders one desktop tile, choosing its markup by the runtime type of Model.DesktopItem. A
 * DesktopView with Show set becomes a box with a ticket count that links to the view's list and a
 * header naming the view. A DesktopStickyNote becomes a note showing its text. Both kinds get
 * move, colour and remove links and a hidden input holding the colour as hex. When a stored colour
 * parses, a style block keyed by the tile's data-id derives its colours from it with fixed alpha
 * values. The parse in each branch's style test fills the color variable that the later colour
 * attributes read, so that test must stay ahead of them.
 */
namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.WebPages;

    
    #line 4 "..\..\Views\Desktop\_DesktopItem.cshtml"
    using System.Web.WebPages.Html;
    
    #line default
    #line hidden
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Web.Http;
    using System.Web.Http.ModelBinding;
    using Requestor.Application.Core.Utils;
    using Requestor.Domain.Model.Entities;
    using Trirand.Web.Mvc;
    using Requestor.Application.Core.Users;

#line 5 "..\..\Views\Desktop\_DesktopItem.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    #line hidden

#line 6 "..\..\Views\Desktop\_DesktopItem.cshtml"
    
    #line default
    #line hidden
    using System.Web.Routing;
    using System.Web.UI.WebControls;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Enumerations;

    /// <summary>
    /// The model is a DesktopItemModel, but only its DesktopItem property is read. Both the branch
    /// taken and every value written come from that one object and the user fetched in the view
    /// branch.
    /// </summary>
    public class _Page_Views_Desktop__DesktopItem_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DesktopItemModel>
    {
        public _Page_Views_Desktop__DesktopItem_cshtml()
        {
        }


        /// <summary>
        /// Casts the request's application object to global_asax. An explicit cast throws
        /// InvalidCastException if the running application is of another type, so this accessor
        /// fails only when it is called.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes all markup straight to the page output in document order. An item that is neither
        /// a shown view nor a sticky note produces only the leading line break.
        /// </summary>
        public override void Execute()
        {


WriteLiteral("\r\n");



            
            #line 8 "..\..\Views\Desktop\_DesktopItem.cshtml"
 // Only a view tile with Show set renders here. A hidden view tile falls through to the
 // sticky-note test and, unless it is also a DesktopStickyNote, writes no markup.
 if (Model.DesktopItem is DesktopView && ((DesktopView)Model.DesktopItem).Show) {
    // This as-cast cannot give null, because the is-test in the condition above already matched
    // DesktopView.
    DesktopView viewModel = Model.DesktopItem as DesktopView;
    // Supplies the provider key, operator flags and time zone for the ticket count below.
    MembershipUserR user = MembershipR.GetUser(); 
    	// Black only makes the variable definitely assigned. TryParseHtmlColor overwrites it
    	// through its out argument whenever a non-null Color is parsed, so later uses see whatever
    	// value the parse left.
    	Color color = Color.Black;


            
            #line default
            #line hidden
            WriteLiteral("    <div");

// The shared-view class is added for every share type except Private, and is an empty string for
// private views. Tuples flagged true are written as literals; the false one is a value and is
// HTML-encoded.
WriteAttribute("class", Tuple.Create(" class=\"", 510), Tuple.Create("\"", 700)
, Tuple.Create(Tuple.Create("", 518), Tuple.Create("desktop-box", 518), true)
, Tuple.Create(Tuple.Create(" ", 529), Tuple.Create("desktop-flex-item", 530), true)
, Tuple.Create(Tuple.Create(" ", 547), Tuple.Create("desktop-view", 548), true)
, Tuple.Create(Tuple.Create(" ", 560), Tuple.Create<System.Object, System.Int32>((viewModel.View.ViewGroup.ShareType != ViewGroupShareTypeEnum.Unshared ? "desktop-view-shared" : ""), 561), false)
);

// The style selectors below match on this data-id, so the Id must be unique on the page or one
// tile's colours apply to another.
WriteLiteral(" data-id=\"");


            
            #line 9 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                                                                                                                                                                               // Write HTML-encodes the item Id before it goes into
                                                                                                                                                                                               // the quoted attribute. The same Id is repeated in
                                                                                                                                                                                               // every selector of the style block below, so the
                                                                                                                                                                                               // two must match.
                                                                                                                                                                                               Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

// data-view-id holds the underlying ViewId beside the tile's own item Id. Only view tiles get this
// attribute, so sticky-note tiles carry data-id alone.
WriteLiteral(" data-view-id=\"");


            
            #line 9 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                                                                                                                                                                                                     Write(viewModel.ViewId);

            
            #line default
            #line hidden
WriteLiteral("\"");

// The content area and header below are written whether or not a style block is emitted, so tiles
// without a colour still have the full structure.
WriteLiteral(">\r\n\r\n");


            
            #line 11 "..\..\Views\Desktop\_DesktopItem.cshtml"
        

            
            #line default
            #line hidden
            
            #line 11 "..\..\Views\Desktop\_DesktopItem.cshtml"
         // The scoped style block is emitted only when a colour is stored and parses. Otherwise
         // the tile keeps the stylesheet's default colours.
         if (Model.DesktopItem.Color != null && ColorUtils.TryParseHtmlColor(Model.DesktopItem.Color, out color)) {
            // The resting background uses alpha 229 (229/255 ≈ 90% opaque). The hover rule uses
            // the full colour, so hovering darkens the tile slightly.
            Color backgroundColor = Color.FromArgb(229, color);
            // GetTextColor derives one text colour from the full parsed colour. The count-link,
            // action-link, hover-link and header rules all reuse it or the parsed colour, each
            // with its own alpha.
            Color textColor = ColorUtils.GetTextColor(color);
            // The header gets a faint tint: alpha 30/255 ≈ 12%.
            Color headerColor = Color.FromArgb(30, color);

            
            #line default
            #line hidden
// One style block is written per coloured tile, each scoped by its own data-id, so many tiles can
// share the page with different colours.
WriteLiteral("                <style>\r\n                    .desktop-box[data-id=\"");


            
            #line 15 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     // Every selector in this block starts with the same data-id
                                     // attribute selector. Each rule therefore reaches only
                                     // elements inside this tile, even when several coloured tiles
                                     // share the page.
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// .desktop-view-content is the inner div written after the style block. The background goes on it,
// not on the outer desktop-box element.
WriteLiteral("\"] .desktop-view-content {\r\n                        background-color: ");


            
            #line 16 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     // ToHtmlRgba writes the alpha as well, so the 229 set above
                                     // reaches the browser. For example, a parsed colour with
                                     // channels 200, 100 and 50 is drawn with those channels at
                                     // alpha 229.
                                     Write(ColorUtils.ToHtmlRgba(backgroundColor));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 19 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
WriteLiteral("\"]:hover .desktop-view-content {\r\n                        background-color: ");


            
            #line 20 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     // The hover background passes the parsed colour unchanged, so
                                     // its alpha is whatever TryParseHtmlColor produced.
                                     Write(ColorUtils.ToHtmlRgba(color));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 23 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// .number a matches the ticket-count link, which is written later inside the div with the number
// class.
WriteLiteral("\"] .desktop-view-content .number a {\r\n                        color: ");


            
            #line 24 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     // Color's == compares known-colour state as well as ARGB
                                     // values. The 150 branch (about 59% opaque) is taken only if
                                     // GetTextColor returns Color.Black itself; any other text
                                     // colour gets 240 (about 94%).
                                     Write(ColorUtils.ToHtmlRgba(Color.FromArgb(textColor == Color.Black ? 150 : 240, textColor)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 27 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// This rule covers all three action links in this tile: move, colour and remove.
WriteLiteral("\"] .desktop-view-content .desktop-box-actions a {\r\n                        color: ");


            
            #line 28 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     // Action icons are muted to alpha 100 (about 39%). Any
                                     // hovered link below is drawn fully opaque through ToHtmlRgb.
                                     Write(ColorUtils.ToHtmlRgba(Color.FromArgb(100, textColor)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 31 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// This selector has the same specificity as the count-link and action-link rules above (a class,
// an attribute, two classes or a class and a pseudo-class, and an element). It wins only because
// it comes later in the block, so moving it earlier would leave hovered links at their muted
// alphas.
WriteLiteral("\"] .desktop-view-content a:hover {\r\n                        color: ");


            
            #line 32 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     // ToHtmlRgb drops the alpha, so hovered links are drawn fully
                                     // opaque in the text colour.
                                     Write(ColorUtils.ToHtmlRgb(textColor));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 35 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// The header div is a sibling of .desktop-view-content, not inside it. Only its background is set
// here, so the title text keeps the stylesheet's colour.
WriteLiteral("\"] .desktop-view-header {\r\n                        background-color: ");


            
            #line 36 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(headerColor));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                </style>\r\n");


            
            #line 40 "..\..\Views\Desktop\_DesktopItem.cshtml"
        }
        

            
            #line default
            #line hidden
// This div is the one the background, hover and link rules above select.
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"desktop-view-content\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"desktop-box-actions\"");

WriteLiteral(">\r\n                <a");

// The move handle has no href, unlike the colour link below.
WriteLiteral(" class=\"left desktop-box-handle\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

// The false flag on the value tuple means the localized title is HTML-encoded.
WriteAttribute("title", Tuple.Create(" title=\"", 2577), Tuple.Create("\"", 2613)
, Tuple.Create(Tuple.Create("", 2585), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Move, 2585), false)
);

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-arrows\"");

WriteLiteral("></i>\r\n                </a>\r\n                <a");

// The javascript:void(0) href keeps a click on the colour link from navigating.
WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"change-color\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2798), Tuple.Create("\"", 2835)
, Tuple.Create(Tuple.Create("", 2806), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Color, 2806), false)
);

// data-color-format is hex, which matches the ToHtmlHex output written into data-color.
WriteLiteral(" data-color-format=\"hex\"");

WriteLiteral(" data-color=\"");


            
            #line 44 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                                                                                                                                                         // The "#7f7f7f" fallback applies only when Color is
                                                                                                                                                                         // null. A stored but unparseable string still goes
                                                                                                                                                                         // through ToHtmlHex with the value the failed parse
                                                                                                                                                                         // left in color.
                                                                                                                                                                         Write(Model.DesktopItem.Color != null ? ColorUtils.ToHtmlHex(color) : "#7f7f7f");

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-paint-brush\"");

WriteLiteral("></i>\r\n                    <input");

WriteLiteral(" type=\"hidden\"");

// The desktop-box-color input sits inside the colour link, next to the brush icon.
WriteLiteral(" class=\"desktop-box-color\"");

// The hidden input carries the same hex value as data-color, for the colour picker to start from.
WriteAttribute("value", Tuple.Create(" value=\"", 3064), Tuple.Create("\"", 3138)
, Tuple.Create(Tuple.Create("", 3072), Tuple.Create<System.Object, System.Int32>(Model.DesktopItem.Color != null ? ColorUtils.ToHtmlHex(color) : "#7f7f7f", 3072), false)
);

WriteLiteral(" />\r\n                </a>\r\n\r\n                <a");

WriteLiteral(" class=\"remove-desktop-item\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3257), Tuple.Create("\"", 3299)
, Tuple.Create(Tuple.Create("", 3265), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.RemoveItem, 3265), false)
);

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-trash-o\"");

WriteLiteral("></i>\r\n                </a>\r\n            </div>\r\n\r\n            <div");

// The number class here is what the .number a colour rule selects.
WriteLiteral(" class=\"flex-center-container number clear\"");

WriteLiteral(">\r\n                ");


            
            #line 55 "..\..\Views\Desktop\_DesktopItem.cshtml"
            // The count is queried on every render of every view tile, with the current user's
            // key, roles and time zone. The link targets the List action with type "Tickets" and
            // the view id.
            Write(Html.ActionLink(viewModel.GetTicketsCount(user.UserProviderKey, user.IsOperator, user.IsSuperOperator, user.TimeZone).ToString(), "List", new { type = "Tickets", id = viewModel.ViewId }));

            
            #line default
            #line hidden
// The header follows the content div inside the tile, so it is outside the selectors scoped to
// .desktop-view-content.
WriteLiteral("\r\n            </div>\r\n\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"desktop-view-header flex-center-container\"");

WriteLiteral(">\r\n            <span>");


            
            #line 59 "..\..\Views\Desktop\_DesktopItem.cshtml"
             // A null or empty custom name falls back to the underlying view's title.
             Write(!string.IsNullOrEmpty(viewModel.Name) ? viewModel.Name : viewModel.View.Title);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        </div>\r\n    </div>\r\n");


            
            #line 62 "..\..\Views\Desktop\_DesktopItem.cshtml"
} else if (Model.DesktopItem is DesktopStickyNote) {
	// As in the view branch, the earlier is-test guarantees this cast succeeds.
	DesktopStickyNote note = Model.DesktopItem as DesktopStickyNote;
	// As in the view branch, Black only makes color definitely assigned before the parse.
	Color color = Color.Black;

            
            #line default
            #line hidden
WriteLiteral("    <div");

// The sticky-note class list is fixed. There is no shared-view class and no data-view-id.
WriteLiteral(" class=\"desktop-box desktop-flex-item desktop-sticky-note\"");

WriteLiteral(" data-id=\"");


            
            #line 65 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                              Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n\r\n");


            
            #line 67 "..\..\Views\Desktop\_DesktopItem.cshtml"
        

            
            #line default
            #line hidden
            
            #line 67 "..\..\Views\Desktop\_DesktopItem.cshtml"
         // Sticky notes use the same 229 background alpha and full-colour hover as view tiles.
         // Text is 240 (about 94%), action icons 77 (about 30%), rising to 180 (about 71%) on
         // hover.
         if (Model.DesktopItem.Color != null && ColorUtils.TryParseHtmlColor(Model.DesktopItem.Color, out color)) {
            // The note uses the same 229 background alpha as a view tile. No header tint is
            // derived, because a note has no header element.
            Color backgroundColor = Color.FromArgb(229, color);
        	// The indentation differs from the line above, but this is the same GetTextColor
        	// derivation the view branch uses.
        	Color textColor = ColorUtils.GetTextColor(color);

            
            #line default
            #line hidden
// This style block is scoped by data-id exactly as in the view branch. It is emitted only when the
// stored colour is non-null and parses.
WriteLiteral("                <style>\r\n                    .desktop-box[data-id=\"");


            
            #line 70 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     // The selector is joined to .desktop-sticky-note with no
                                     // space, so it matches the tile element itself, not a
                                     // descendant.
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
WriteLiteral("\"].desktop-sticky-note {\r\n                        background-color: ");


            
            #line 71 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(backgroundColor));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 74 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// The hover rule targets the tile element itself, so hovering anywhere on the note shows the full
// colour.
WriteLiteral("\"].desktop-sticky-note:hover {\r\n                        background-color: ");


            
            #line 75 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(color));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n                    \r\n                    .desktop-box[data-id=\"");


            
            #line 78 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// The text colour set on the tile element is inherited by the note-text div, which has no rule of
// its own.
WriteLiteral("\"].desktop-sticky-note {\r\n                        color: ");


            
            #line 79 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(Color.FromArgb(240, textColor)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 82 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// The action links sit directly in the note, not in a content div, so these selectors skip the
// .desktop-view-content step the view branch uses.
WriteLiteral("\"].desktop-sticky-note .desktop-box-actions a {\r\n                        color: ");


            
            #line 83 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(Color.FromArgb(77, textColor)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 86 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
WriteLiteral("\"].desktop-sticky-note .desktop-box-actions a:hover {\r\n                        color: ");


            
            #line 87 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(Color.FromArgb(180, textColor)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                    .desktop-box[data-id=\"");


            
            #line 90 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(Model.DesktopItem.Id);

            
            #line default
            #line hidden
// The textarea repeats the text and muted border alphas so editing looks like the displayed note.
WriteLiteral("\"].desktop-sticky-note textarea {\r\n                        color: ");


            
            #line 91 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(Color.FromArgb(240, textColor)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                        border-color: ");


            
            #line 92 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                     Write(ColorUtils.ToHtmlRgba(Color.FromArgb(77, textColor)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n                    }\r\n\r\n                </style>\r\n");


            
            #line 96 "..\..\Views\Desktop\_DesktopItem.cshtml"
        }
        

            
            #line default
            #line hidden
// The action bar comes first, as in the view branch, but here it is a direct child of the tile.
WriteLiteral("\r\n\r\n        <div");

WriteLiteral(" class=\"desktop-box-actions\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" class=\"left desktop-box-handle\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6024), Tuple.Create("\"", 6060)
, Tuple.Create(Tuple.Create("", 6032), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Move, 6032), false)
);

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-arrows\"");

WriteLiteral("></i>\r\n            </a>\r\n            <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"change-color\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6233), Tuple.Create("\"", 6270)
, Tuple.Create(Tuple.Create("", 6241), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Color, 6241), false)
);

WriteLiteral(" data-color-format=\"hex\"");

WriteLiteral(" data-color=\"");


            
            #line 101 "..\..\Views\Desktop\_DesktopItem.cshtml"
                                                                                                                                                                         // data-color falls back to "#7f7f7f", while the
                                                                                                                                                                         // hidden input below falls back to "#ffc". The two
                                                                                                                                                                         // differ when no colour is stored.
                                                                                                                                                                         Write(Model.DesktopItem.Color != null ? ColorUtils.ToHtmlHex(color) : "#7f7f7f");

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-paint-brush\"");

WriteLiteral("></i>\r\n                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"desktop-box-color\"");

// data-format="hex" appears only on the sticky note's hidden input. The view tile's input has no
// such attribute.
WriteLiteral(" data-format=\"hex\"");

WriteAttribute("value", Tuple.Create(" value=\"", 6509), Tuple.Create("\"", 6580)
, Tuple.Create(Tuple.Create("", 6517), Tuple.Create<System.Object, System.Int32>(Model.DesktopItem.Color != null ? ColorUtils.ToHtmlHex(color) : "#ffc", 6517), false)
);

WriteLiteral(" />\r\n            </a>\r\n\r\n            <a");

WriteLiteral(" class=\"remove-desktop-item\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6691), Tuple.Create("\"", 6733)
, Tuple.Create(Tuple.Create("", 6699), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.RemoveItem, 6699), false)
);

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-trash-o\"");

WriteLiteral("></i>\r\n            </a>\r\n        </div>\r\n\r\n        <div>\r\n            <div");

// The note text is written into this div and nowhere else in the tile.
WriteLiteral(" class=\"sticky-note-text\"");

WriteLiteral(">");


            
            #line 113 "..\..\Views\Desktop\_DesktopItem.cshtml"
               // Write HTML-encodes the note text, so markup typed into a note is shown as text.
               Write(note.Text);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            <textarea");

// The textarea is written empty and with class hidden. Nothing here fills it with the note text.
WriteLiteral(" class=\"hidden\"");

// This closes the textarea's wrapper and the tile. Both the view branch and this branch end with a
// line break after the tile's closing div.
WriteLiteral("></textarea>\r\n        </div>\r\n\r\n        \r\n    </div>\r\n");


            
            #line 120 "..\..\Views\Desktop\_DesktopItem.cshtml"
}


            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
