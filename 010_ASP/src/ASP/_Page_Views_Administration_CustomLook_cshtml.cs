/*
 * Renders the administration page for customizing the site's appearance. It has three parts: a
 * logo upload with crop and color-overwrite options, a site title editor and a table of color
 * settings. Execute writes the markup top to bottom, taking current values from the
 * CustomLookModel, labels from the resource classes and the custom-logo flag from the loaded
 * configuration. A "head" section holds the table styles and the color picker scripts for the
 * layout to place. A script at the end of the body turns every input marked colorSelector-input
 * into a picker once the document is ready. Each form is closed by its own using block, so a
 * submit button posts only the fields of its own form.
 */
namespace ASP {
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Security;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Extensions;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Mvc;
    using MvcSiteMapProvider.Web.Mvc.Xml;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using Microsoft.CSharp.RuntimeBinder;
    using RequestorWebMVC;
    
    
    #line 1 "..\..\Views\_ViewStart.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\_ViewImports.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    using System.Web.Mvc;
    using System.Web.WebPages;
    using RequestorWebMVC;
    
    #line 6 "..\..\Views\_ViewImports.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_ViewStart.cshtml"
    using System.Web.WebPages.Html;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\_ViewStart.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Strongly typed view over CustomLookModel. The lambda-based helpers below (TextBoxFor,
    /// CheckBoxFor, DisplayNameFor, ValidationMessageFor) resolve property names, current values
    /// and metadata from that model type, so renaming a model property makes these expressions fail
    /// to compile rather than fail at run time.
    /// </summary>
    public class _Page_Views_Administration_CustomLook_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.Administration.CustomLookModel> {
        public _Page_Views_Administration_CustomLook_cshtml() {
        }
        /// <summary>
        /// Exposes the running HttpApplication as global_asax through a direct cast, which throws
        /// InvalidCastException if the application instance is of another type; Execute never reads
        /// this property.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Emits the whole page into the response in the exact order of the calls below. Moving a
        /// WriteLiteral or Write moves that fragment in the HTML. Many tags are opened in one
        /// literal and closed in a later one, so fragments have to be moved in matching pairs to
        /// keep the markup well formed.
        /// </summary>
        public override void Execute() {
            
            #line 6 "..\..\Views\Administration\CustomLook.cshtml"
// The title comes from a localized resource and is stored in ViewBag. In MVC the layout is
// rendered after this view's body has run, so a layout that reads ViewBag.Title already sees this
// value.
ViewBag.Title = LocalResources.Administration.CustomLook.Title;
            
            #line default
            #line hidden
// WriteLiteral copies text to the output without encoding, so every literal string in this method
// must already be valid markup; only the Write calls encode their arguments.
WriteLiteral("\r\n\r\n\r\n");

            
            #line 9 "..\..\Views\Administration\CustomLook.cshtml"
  
    // Setting Layout makes MVC render this page's output inside _Layout.cshtml after Execute
    // returns, so its position within Execute does not matter. MVC throws at render time if a
    // section defined here, such as "head", is never rendered by the layout.
    Layout = "~/Views/Shared/_Layout.cshtml";

            
            #line default
            #line hidden

            // DefineSection only stores this lambda under the name "head". The markup inside is
            // written when the layout renders that section, not at this point. As a result, the
            // styles and scripts end up wherever the layout places the section, not inside the
            // section element written below.
            DefineSection("head", () => {
                WriteLiteral("\r\n    <style");

WriteLiteral(" type=\"text/css\"");

// Styles the color table. Every row has three cells: label, input and an empty spacer. Giving the
// third cell width 100% squeezes the first two down to their content width, and nowrap keeps each
// label and picker on one line. The second cell gets 100px of left padding to separate the inputs
// from their labels.
WriteLiteral(">\r\n        table.colors\r\n        {\r\n            border-collapse: collapse;\r\n            width" +
": 100%;\r\n        }\r\n        table.colors tr td\r\n        {\r\n            padding: 10px;\r\n        " +
"    border-top: 1px solid silver;\r\n            border-bottom: 1px solid silver;\r\n   " +
"         white-space: nowrap;\r\n        }\r\n\r\n        table.colors tr td:nth-child(3)\r\n        {" +
"\r\n            width: 100%;\r\n        }\r\n\r\n        table.colors tr td:nth-child(2)\r\n        {\r\n " +
"           padding-left: 100px;\r\n        }\r\n    </style>\r\n\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

// Url.Content turns the "~/" path into one rooted at the application's virtual path, so the
// stylesheet still loads when the site is hosted below the server root. WriteAttribute writes the
// prefix, the value and the closing quote as one attribute. The false flag marks the value as not
// literal, so it is HTML-encoded.
WriteAttribute("href", Tuple.Create(" href=\"", 781), Tuple.Create("\"", 836)

#line 35 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 788), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery.colorpicker.css")
, 788), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <script");

// The color picker plugin is emitted ahead of functions-Colors.js. The inline script at the end of
// the page calls InitColorPicker and uses $, and neither is defined in this view, so both have to
// be available by the time the document-ready handler runs.
WriteAttribute("src", Tuple.Create(" src=\"", 869), Tuple.Create("\"", 922)

#line 36 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 875), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.colorpicker.js")
, 875), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

// functions-Colors.js is resolved through Url.Content like the other assets and loaded after the
// plugin, keeping plugin code available to anything it runs at load.
WriteAttribute("src", Tuple.Create(" src=\"", 969), Tuple.Create("\"", 1020)

#line 37 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 975), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-Colors.js")
, 975), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n");

            });

// Page body: one section with an empty header strip and a body holding the three forms, separated
// by horizontal rules.
WriteLiteral("\r\n<section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n\t<div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\r\n    <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n        <h2>");

            
            #line 42 "..\..\Views\Administration\CustomLook.cshtml"
       // Write HTML-encodes a plain string such as this resource value, so a character like < in a
       // translation appears as text instead of markup. Helper results such as ActionLink and
       // TextBoxFor are MvcHtmlString values, which Write emits unchanged.
       Write(LocalResources.Administration.CustomLook.Logo);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n");

            
            #line 44 "..\..\Views\Administration\CustomLook.cshtml"
        
            
            #line default
            #line hidden
            
            #line 44 "..\..\Views\Administration\CustomLook.cshtml"
         // Opens the logo form. Disposing the returned form object at the end of the using block
         // writes the closing form tag, so every field written inside the block belongs to this
         // form. The multipart/form-data encoding makes the browser send the selected file's
         // contents; with the default encoding only the file name would be posted.
         using (Html.BeginForm("CustomLook", "Administration", new {action = "UploadLogo"}, FormMethod.Post, new { enctype = "multipart/form-data" })) { 
            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"overflow\"");

WriteLiteral(" style=\"line-height: 30px;\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n                    <img");

// The preview image is fetched from the GetRequestorLogo action on the Home controller instead of
// a static file path. It therefore shows whatever logo that action serves at request time. The alt
// text is a fixed literal, not a resource.
WriteAttribute("src", Tuple.Create(" src=\"", 1510), Tuple.Create("\"", 1555)

#line 46 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 1516), Tuple.Create<System.Object, System.Int32>(Url.Action("GetRequestorLogo", "Home")
, 1516), false)
);

WriteLiteral(" alt=\"logo\"");

// Closes the floated preview container; the optional revert link is placed in a second floated div
// beside it.
WriteLiteral(" />\r\n                </div>\r\n");

            
            #line 48 "..\..\Views\Administration\CustomLook.cshtml"
                
            
            #line default
            #line hidden
            
            #line 48 "..\..\Views\Administration\CustomLook.cshtml"
                 // Reads the static loadedConfig on every render. The revert link is written only
                 // when CustomLook.CustomLogo is true; otherwise the preview stands alone in the
                 // overflow container.
                 if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.CustomLook.CustomLogo)
                {
            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(" style=\"margin-left: 20px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 51 "..\..\Views\Administration\CustomLook.cshtml"
                   // ActionLink given only an action name builds a plain anchor to LogoReset on
                   // the current route's controller. The reset is therefore a GET request and
                   // sends none of the upload form's fields.
                   Write(Html.ActionLink(LocalResources.Administration.CustomLook.RevertToDefault, "LogoReset"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n");

            
            #line 53 "..\..\Views\Administration\CustomLook.cshtml"
                }
            
            #line default
            #line hidden
// Closes the overflow container whether or not the revert link was written, so the markup stays
// balanced in both branches.
WriteLiteral("            </div>\r\n");

WriteLiteral("            <div>\r\n                <input");

WriteLiteral(" type=\"file\"");

// The file input is written by hand, without a model helper. Its posted part is named Logo, so
// changing the name here changes the key under which the file arrives.
WriteLiteral(" name=\"Logo\"");

WriteLiteral(" class=\"input-text radius\"");

WriteLiteral("/>\r\n            </div>\r\n");

WriteLiteral("            <div>\r\n");

WriteLiteral("                ");

            
            #line 58 "..\..\Views\Administration\CustomLook.cshtml"
           // CheckBoxFor writes the checkbox plus a hidden input with the same name and the value
           // false, so an unchecked box still posts false instead of leaving the field out. The
           // explicit id replaces the generated one so that the label's for attribute below can
           // target it.
           Write(Html.CheckBoxFor(m => m.Crop, new { id = "cbCrop" }));

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteLiteral(" for=\"cbCrop\"");

WriteLiteral(">");

            
            #line 58 "..\..\Views\Administration\CustomLook.cshtml"
                                                                       // Write encodes the label text; because for matches
                                                                       // cbCrop, clicking the text toggles the checkbox.
                                                                       Write(LocalResources.Administration.CustomLook.Crop);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");

WriteLiteral("            <div>\r\n");

WriteLiteral("                ");

            
            #line 61 "..\..\Views\Administration\CustomLook.cshtml"
           // Same pattern as Crop: a checkbox with its hidden false companion and the fixed id
           // cbOverwriteColors, which the label below points to. If the id here changes, the
           // label's for attribute must change with it.
           Write(Html.CheckBoxFor(m => m.OverwriteColors, new { id = "cbOverwriteColors" }));

            
            #line default
            #line hidden
WriteLiteral(" <label");

WriteLiteral(" for=\"cbOverwriteColors\"");

WriteLiteral(">");

            
            #line 61 "..\..\Views\Administration\CustomLook.cshtml"
                                                                                                 Write(LocalResources.Administration.CustomLook.OverwriteColors);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(" style=\"margin-top: 10px;\"");

WriteLiteral("><small>");

            
            #line 63 "..\..\Views\Administration\CustomLook.cshtml"
                                                           // Localized note on the logo height constraint,
                                                           // shown in a small info box under the two options
                                                           // and still inside the logo form.
                                                           Write(LocalResources.Administration.CustomLook.HeightConstrainInfo);

            
            #line default
            #line hidden
WriteLiteral("</small></div>\r\n");

WriteLiteral("            <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"submit\"");

// The value and title of the button both come from the Upload resource and are encoded as
// attribute values. This button submits the enclosing multipart form.
WriteAttribute("value", Tuple.Create(" value=\"", 2721), Tuple.Create("\"", 2759)

#line 65 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 2729), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Upload
, 2729), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 2760), Tuple.Create("\"", 2798)

#line 65 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 2768), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Upload
, 2768), false)
);

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" />\r\n            </div>\r\n");

            
            #line 67 "..\..\Views\Administration\CustomLook.cshtml"
        }
            
            #line default
            #line hidden
// Closing the using block above has already ended the logo form, so this rule and the next heading
// sit outside any form.
WriteLiteral("\r\n        <br />\r\n        <hr");

WriteLiteral(" class=\"hr-edge\"");

WriteLiteral(" />\r\n        <h2>");

            
            #line 70 "..\..\Views\Administration\CustomLook.cshtml"
       Write(LocalResources.Administration.CustomLook.SiteTitle);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n");

            
            #line 72 "..\..\Views\Administration\CustomLook.cshtml"
        
            
            #line default
            #line hidden
            
            #line 72 "..\..\Views\Administration\CustomLook.cshtml"
         // Second form. It uses the default form encoding because it carries only text, and
         // BeginForm without a method argument posts. Only SiteTitle and this button are inside,
         // so updating the title sends no logo or color fields.
         using (Html.BeginForm("CustomLook", "Administration", new { action = "UpdateSiteTitle" }))
        {
            
            #line default
            #line hidden
WriteLiteral("            <div>\r\n");

WriteLiteral("                ");

            
            #line 75 "..\..\Views\Administration\CustomLook.cshtml"
           // TextBoxFor prefers a value held in ModelState for SiteTitle, so after a failed post
           // the user's entry is shown again instead of the model's. size 40 only sets the visible
           // width and does not limit the length.
           Write(Html.TextBoxFor(m => m.SiteTitle, new { size = "40" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <input");

WriteLiteral(" type=\"submit\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3234), Tuple.Create("\"", 3272)

#line 76 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 3242), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Update
, 3242), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 3273), Tuple.Create("\"", 3311)

#line 76 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 3281), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Update
, 3281), false)
);

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" />\r\n            </div>\r\n");

            
            #line 78 "..\..\Views\Administration\CustomLook.cshtml"
        }
            
            #line default
            #line hidden
// Rule separating the title form from the color form that follows.
WriteLiteral("        <br />\r\n\r\n        <hr");

WriteLiteral(" class=\"hr-edge\"");

WriteLiteral(" />\r\n\r\n");

            
            #line 83 "..\..\Views\Administration\CustomLook.cshtml"
        
            
            #line default
            #line hidden
            
            #line 83 "..\..\Views\Administration\CustomLook.cshtml"
         // Third form. It wraps the whole color table and its Save button, so all color fields are
         // posted together in one request.
         using (Html.BeginForm("CustomLook", "Administration", new { action = "UpdateColors" }))
        {
            
            #line default
            #line hidden
WriteLiteral("            <h2>");

            
            #line 85 "..\..\Views\Administration\CustomLook.cshtml"
           Write(LocalResources.Administration.CustomLook.Colors);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n");

WriteLiteral("            <table");

WriteLiteral(" class=\"colors\"");

WriteLiteral(">\r\n                <tr>\r\n                    <td");

// min-width 250px on the first label cell sets a floor for the whole label column, because all
// rows share column widths.
WriteLiteral(" style=\"min-width: 250px;\"");

WriteLiteral("><strong>");

            
            #line 88 "..\..\Views\Administration\CustomLook.cshtml"
                                       // DisplayNameFor reads the property's metadata, using a
                                       // display name attribute when one is present and the
                                       // property name otherwise. It writes only the label, never
                                       // the value.
                                       Write(Html.DisplayNameFor(x => x.MenuBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 90 "..\..\Views\Administration\CustomLook.cshtml"
                   // Each color row follows one pattern. First comes a text input carrying
                   // colorSelector-input, the class the ready script at the end of the page
                   // selects. Then comes a div whose id is colorSelector plus the property name,
                   // here colorSelectorMenuBackgroundColor. Last comes the field's validation
                   // message. size 26 only sets the visible width.
                   Write(Html.TextBoxFor(x => x.MenuBackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorMenuBackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 92 "..\..\Views\Administration\CustomLook.cshtml"
                       // ValidationMessageFor writes the error stored in ModelState for this
                       // property, or an empty placeholder when there is none. Text therefore
                       // appears only after a submitted value failed validation.
                       Write(Html.ValidationMessageFor(x => x.MenuBackgroundColor));

            
            #line default
            #line hidden
// Closes the input cell, leaves the third cell empty as the stretching spacer from the head
// styles, and starts the next row.
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 97 "..\..\Views\Administration\CustomLook.cshtml"
                           // Menu separator row, built the same way as the menu background row:
                           // label, input with the marker class, picker div named after the
                           // property, and validation message.
                           Write(Html.DisplayNameFor(x => x.MenuSeparatorColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 99 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.MenuSeparatorColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorMenuSeparatorColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 101 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.MenuSeparatorColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 106 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.MenuTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 108 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.MenuTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorMenuTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 110 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.MenuTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 115 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.MenuHighlightTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 117 "..\..\Views\Administration\CustomLook.cshtml"
                   // Highlight text color input; its picker div below is
                   // colorSelectorMenuHighlightTextColor, following the property-name pattern.
                   Write(Html.TextBoxFor(x => x.MenuHighlightTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorMenuHighlightTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 119 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.MenuHighlightTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 124 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.ButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 126 "..\..\Views\Administration\CustomLook.cshtml"
                   // Button colors begin here. Background and text come in pairs for the plain,
                   // master, slave and tertiary buttons, each a separate model property with its
                   // own row.
                   Write(Html.TextBoxFor(x => x.ButtonBackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorButtonBackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 128 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.ButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 133 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.ButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 135 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.ButtonTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorButtonTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 137 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.ButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 142 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.BreadCrumbBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 144 "..\..\Views\Administration\CustomLook.cshtml"
                   // Breadcrumb background color, posted with the rest of the table when Save is
                   // pressed.
                   Write(Html.TextBoxFor(x => x.BreadCrumbBackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorBreadCrumbBackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 146 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.BreadCrumbBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 151 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.BreadCrumbTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 153 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.BreadCrumbTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorBreadCrumbTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 155 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.BreadCrumbTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 160 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.MasterButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 162 "..\..\Views\Administration\CustomLook.cshtml"
                   // Master button background; like every row, the input is marked so that
                   // InitColorPicker is applied to it on page load.
                   Write(Html.TextBoxFor(x => x.MasterButtonBackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorMasterButtonBackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 164 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.MasterButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></td>\r" +
"\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 169 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.MasterButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 171 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.MasterButtonTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorMasterButtonTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 173 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.MasterButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 178 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.SlaveButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 180 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.SlaveButtonBackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorSlaveButtonBackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 182 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.SlaveButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 187 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.SlaveButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 189 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.SlaveButtonTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorSlaveButtonTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 191 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.SlaveButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 196 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.TertiaryButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 198 "..\..\Views\Administration\CustomLook.cshtml"
                   // Tertiary button background; its picker div id repeats the property name,
                   // giving colorSelectorTertiaryButtonBackgroundColor.
                   Write(Html.TextBoxFor(x => x.TertiaryButtonBackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorTertiaryButtonBackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 200 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.TertiaryButtonBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 205 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.TertiaryButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 207 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.TertiaryButtonTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorTertiaryButtonTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 209 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.TertiaryButtonTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 214 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.Help_BackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 216 "..\..\Views\Administration\CustomLook.cshtml"
                   // Help box colors. The underscore in Help_BackgroundColor is part of the
                   // property name, so it appears unchanged in the picker div id below.
                   Write(Html.TextBoxFor(x => x.Help_BackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorHelp_BackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 218 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.Help_BackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n\r\n                <tr>\r\n                    <td><strong>");

            
            #line 223 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.Help_BorderColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 225 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.Help_BorderColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorHelp_BorderColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 227 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.Help_BorderColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n\r\n                <tr>\r\n                    <td><strong>");

            
            #line 232 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.InternalNotification_BackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 234 "..\..\Views\Administration\CustomLook.cshtml"
                   // Internal notification background color, the first of the two notification
                   // rows and the last row before the grouped sub-sections.
                   Write(Html.TextBoxFor(x => x.InternalNotification_BackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorInternalNotification_BackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 236 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.InternalNotification_BackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n\r\n                <tr>\r\n                    <td><strong>");

            
            #line 241 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.InternalNotification_Color));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 243 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.InternalNotification_Color, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorInternalNotification_Color\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 245 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.InternalNotification_Color));

            
            #line default
            #line hidden
// After the notification rows the table switches to sub-headings. A row with a single cell,
// colspan 4, spans the table and holds a br spacer and a heading that groups the rows after it.
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td");

WriteLiteral(" colspan=\"4\"");

WriteLiteral(">\r\n                        <br />\r\n                        <h3>");

            
            #line 250 "..\..\Views\Administration\CustomLook.cshtml"
                       // Ticket list heading from resources, encoded by Write like the other
                       // labels.
                       Write(LocalResources.Administration.CustomLook.TicketList);

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n     " +
"               <td");

// The min-width 250px on the first label cell appears again here, at the first row after the
// heading.
WriteLiteral(" style=\"min-width: 250px;\"");

WriteLiteral("><strong>");

            
            #line 254 "..\..\Views\Administration\CustomLook.cshtml"
                                       Write(Html.DisplayNameFor(x => x.Tickets_BoxBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 256 "..\..\Views\Administration\CustomLook.cshtml"
                   // Ticket box background color, same row pattern; its picker div is
                   // colorSelectorTickets_BoxBackgroundColor.
                   Write(Html.TextBoxFor(x => x.Tickets_BoxBackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorTickets_BoxBackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 258 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.Tickets_BoxBackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 263 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.Tickets_BoxTextColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 265 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.Tickets_BoxTextColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorTickets_BoxTextColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 267 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.Tickets_BoxTextColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                ");

WriteLiteral("\r\n                <tr>\r\n                    <td");

WriteLiteral(" colspan=\"4\"");

WriteLiteral(">\r\n                        <br />\r\n                        <h3>");

            
            #line 274 "..\..\Views\Administration\CustomLook.cshtml"
                       // Knowledge base heading. The rows after it cover the tag background and
                       // tag text colors.
                       Write(LocalResources.Administration.CustomLook.KnowledgeBase);

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n     " +
"               <td><strong>");

            
            #line 278 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.KnowledgeBase_Tag_BackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 280 "..\..\Views\Administration\CustomLook.cshtml"
                   // Knowledge base tag background color, following the same input, picker div and
                   // validation layout.
                   Write(Html.TextBoxFor(x => x.KnowledgeBase_Tag_BackgroundColor, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorKnowledgeBase_Tag_BackgroundColor\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 282 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.KnowledgeBase_Tag_BackgroundColor));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n                <tr>\r\n                    <td><strong>");

            
            #line 287 "..\..\Views\Administration\CustomLook.cshtml"
                           Write(Html.DisplayNameFor(x => x.KnowledgeBase_Tag_Color));

            
            #line default
            #line hidden
WriteLiteral("</strong></td>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 289 "..\..\Views\Administration\CustomLook.cshtml"
                   Write(Html.TextBoxFor(x => x.KnowledgeBase_Tag_Color, new { size = "26", @class = "input-text radius colorSelector-input" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <div");

WriteLiteral(" id=\"colorSelectorKnowledgeBase_Tag_Color\"");

WriteLiteral(" class=\"colorSelector\"");

WriteLiteral("><div></div></div>\r\n                        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 291 "..\..\Views\Administration\CustomLook.cshtml"
                       Write(Html.ValidationMessageFor(x => x.KnowledgeBase_Tag_Color));

            
            #line default
            #line hidden
// Ends the last row and the table; the Save button below stays inside the color form.
WriteLiteral("\r\n                        </div>\r\n                    </td>\r\n                    <td></" +
"td>\r\n                </tr>\r\n            </table>\r\n");

WriteLiteral("            <br />\r\n");

WriteLiteral("            <div>\r\n                <input");

WriteLiteral(" type=\"submit\"");

// Save submits the color form; its value and title both come from the Save resource and are
// encoded.
WriteAttribute("value", Tuple.Create(" value=\"", 20593), Tuple.Create("\"", 20629)

#line 297 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 20601), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Save
, 20601), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 20630), Tuple.Create("\"", 20666)

#line 297 "..\..\Views\Administration\CustomLook.cshtml"
, Tuple.Create(Tuple.Create("", 20638), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Save
, 20638), false)
);

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" />\r\n");

WriteLiteral("                ");

            
            #line 298 "..\..\Views\Administration\CustomLook.cshtml"
           // The revert link is an anchor to ColorsReset on the current controller, styled with
           // button-blue. It looks like a button but does not submit the form, so unsaved edits in
           // the table are not sent with it.
           Write(Html.ActionLink(LocalResources.Administration.CustomLook.RevertAll, "ColorsReset", null, new { @class = "button-blue" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 299 "..\..\Views\Administration\CustomLook.cshtml"
        }
            
            #line default
            #line hidden
// Closes the body div and the section. The script that follows is part of the view body, not the
// head section, so it is emitted after all the inputs it works on.
WriteLiteral("\r\n        <br />\r\n\r\n    </div>\r\n</section>\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// On document ready, every element with class colorSelector-input is passed to InitColorPicker,
// each wrapped in its own jQuery object. Waiting for ready ensures all the inputs written above
// exist. A color row whose input lacks the class gets no picker.
WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\".colorSelector-input\").each(functi" +
"on () {\r\n            InitColorPicker($(this));\r\n        });\r\n    });\r\n\r\n</script>\r\n\r\n" +
"\r\n\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
