/*
 * Renders the admin form for a satisfaction-rating survey bound to a SatisfactionModel, writing
 * everything in a single pass through Execute. Static markup goes out through WriteLiteral, while
 * localized texts and MVC helper output go through Write, and the order of the calls is the order
 * of the HTML. The rating-scale section reads a jagged NewIcons structure whose six rows pair with
 * the NumberOfIcons radio values 2, 3, 4, 5, 7 and 10. Each icon gets a preview image whose URL
 * comes from Url.Action and an editor template. Two dialog blocks and a closing script block
 * follow, the script handing the model's current selections to the browser as JavaScript
 * variables.
 */
namespace ASP {
    #line 1 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Collections.Generic;
    
    #line 2 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    
    #line 3 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
    
    #line default
    #line hidden
    using Newtonsoft.Json;
    using Requestor.Application.Interfaces;
    using RequestorWebMVC;
    
    #line 4 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
    using RequestorWebMVC.Areas.Admin.Models;
    
    #line default
    #line hidden
    
    /// <summary>
    /// A strongly typed view page, so Model is a SatisfactionModel and expressions such as m =&gt;
    /// m.Question resolve against that type. Rendering needs a non-null Model with a filled
    /// NewIcons, because Execute reads Model.Id and Model.NewIcons[row][index].IconUrlHash directly
    /// with no null or length checks. A missing row, a short row or a null element throws an
    /// exception while the page is being written.
    /// </summary>
    public class _Page_Areas_Admin_Views_Satisfactions__Satisfaction_cshtml : System.Web.Mvc.WebViewPage<SatisfactionModel> {
        
        /// <summary>
        /// Parameterless and empty. Model, ViewData, Html, Url and Context come from the base page,
        /// which the MVC view engine sets up before Execute runs.
        /// </summary>
        public _Page_Areas_Admin_Views_Satisfactions__Satisfaction_cshtml() {
        }
        
        /// <summary>
        /// Exposes the running HttpApplication as the application's global_asax type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                // The parenthesized cast throws InvalidCastException if
                // Context.ApplicationInstance has any other type, while a null instance passes
                // through as null.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes the whole form in one pass. WriteLiteral emits its text unchanged. Write
        /// HTML-encodes plain strings such as the LocalResources texts, but passes helper results
        /// like CheckBoxFor, which are already HTML strings, through as they are. Every piece is
        /// appended in sequence, so moving a call moves its markup, and a literal that opens a tag
        /// must stay paired with the one that closes it.
        /// </summary>
        public override void Execute() {
            
            #line 7 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
// Opens the Enable checkbox row. The label left open here is closed by the literal that follows
// the resource text, so the two strings have to change together.
WriteLiteral("<div class=\"form-group\">\r\n    <div class=\"col-md-offset-2 col-md-10\">\r\n        <div class=\"checkbox\">\r\n            <label>\r\n                ");

            
            #line default
            #line hidden
            
            #line 11 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // CheckBoxFor renders the checkbox plus a hidden input named Enable with the value
           // false, so an unchecked box still posts false and the bound bool is set either way.
           // The empty anonymous object adds no attributes.
           Write(Html.CheckBoxFor(m => m.Enable, new { }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 11 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                           // Write HTML-encodes this localized string, so any
                                                           // markup inside the resource would show as text; the
                                                           // same holds for each LocalResources value written
                                                           // below through Write.
                                                           Write(LocalResources.Administration.Satisfactions._Satisfaction.Active);

            
            #line default
            #line hidden
// Closes the Enable row and opens the question row. The col-md-2 label and col-md-10 cell set the
// two-column layout that most of the following groups repeat.
WriteLiteral("\r\n            </label>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group margin-top\">\r\n    <label class=\"col-md-2 control-label\">");

            
            #line 16 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                  Write(LocalResources.Administration.Satisfactions._Satisfaction.Question);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n    <div class=\"col-md-10\">\r\n");

WriteLiteral("        ");

            
            #line 18 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
   // The anonymous property is spelled Class, which MVC copies as the attribute name Class. HTML
   // attribute names are case-insensitive, so the browser still applies form-control and required
   // as classes. The input is named Question and shows the model value or a value already held in
   // ModelState.
   Write(Html.TextBoxFor(e=>e.Question, new { Class = "form-control required" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div class=\"help-block\">\r\n            <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("            ");

            
            #line 21 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(LocalResources.Administration.Satisfactions._Satisfaction.QuestionWhichWillBeAnsweredByUsingARatingScale);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"valid-error\">\r\n");

WriteLiteral("            ");

            
            #line 24 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       // Shows the ModelState error recorded for Question, if there is one, inside the valid-error
       // div; with no error there is no visible message.
       Write(Html.ValidationMessageFor(m=>m.Question));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group\">\r\n    <label class=\"col-md-2 control-label\">");

            
            #line 28 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                  Write(LocalResources.Administration.Satisfactions._Satisfaction.RatingScale);

            
            #line default
            #line hidden
// Opens the rating-scale area. Each scale is a form-group holding a satisfaction-radio cell
// followed by one satisfaction-icon cell per icon, and only this first group carries the
// RatingScale label.
WriteLiteral("</label>\r\n    <div class=\"col-md-10 satisfaction-icons\">\r\n        <div class=\"satisfaction-radio\">\r\n            <label>\r\n                ");

            
            #line 31 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // First option of the rating scale. RadioButtonFor marks it checked when the current
           // NumberOfIcons value converts to the string 2, and it posts 2 under the name
           // NumberOfIcons. The later rows post 3, 4, 5, 7 and 10 under that same name, so the
           // browser lets only one scale be chosen.
           Write(Html.RadioButtonFor(m=>m.NumberOfIcons,2));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Sets the preview image source to a GetIcon URL on the current controller for row 0, element 0.
// Route values the matched route does not use become query-string parameters, so the request
// carries satisfactionId from Model.Id, the element's IconUrlHash, index 0 and type 2. Type
// repeats the radio value of the row, and index repeats the element position.
WriteAttribute("src", Tuple.Create(" src=\"", 1485), Tuple.Create("\"", 1654)
            
            #line 34 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 1491), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[0][0].IconUrlHash,index = 0, type = 2 })
            
            #line default
            #line hidden
, 1491), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 35 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       // EditorFor picks the editor template for the element type and prefixes its field names
       // with NewIcons[0][0], because constant indexers in the expression are written into the
       // name. The model binder can then rebuild the same jagged position when the form is posted.
       // Changing an index here without changing the matching img URL would pair a preview with
       // the wrong editor.
       Write(Html.EditorFor(m=>m.NewIcons[0][0]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Second and last icon of the two-icon scale, at index 1 with type 2, so row 0 needs at least two
// elements.
WriteAttribute("src", Tuple.Create(" src=\"", 1785), Tuple.Create("\"", 1954)
            
            #line 38 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 1791), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[0][1].IconUrlHash,index = 1, type = 2 })
            
            #line default
            #line hidden
, 1791), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 39 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[0][1]));

            
            #line default
            #line hidden
// Closes the two-icon group and opens the three-icon one. Its col-md-offset-2 lines it up under
// the first group, which is the one with the label.
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group\">\r\n    <div class=\"col-md-offset-2 col-md-10 satisfaction-icons\">\r\n        <div class=\"satisfaction-radio\">\r\n            <label>\r\n                ");

            
            #line 44 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // Three-icon scale with value 3. Its icons live in NewIcons[1], so the row number is
           // not the icon count. Row 1 holds scale 3, and the pairing continues with row 2 for 4,
           // row 3 for 5, row 4 for 7 and row 5 for 10.
           Write(Html.RadioButtonFor(m=>m.NumberOfIcons,3));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Row 1, element 0, type 3. The three img URLs in this group differ only in index (0, 1, 2) and in
// the iconUrlHash read from the matching element.
WriteAttribute("src", Tuple.Create(" src=\"", 2426), Tuple.Create("\"", 2597)
            
            #line 47 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 2432), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[1][0].IconUrlHash,index = 0, type = 3 })
            
            #line default
            #line hidden
, 2432), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 48 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[1][0]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 2728), Tuple.Create("\"", 2899)
            
            #line 51 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 2734), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[1][1].IconUrlHash,index = 1, type = 3 })
            
            #line default
            #line hidden
, 2734), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 52 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[1][1]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Last icon of the three-icon scale. Reading NewIcons[1][2] requires row 1 to hold at least three
// elements; otherwise an out-of-range exception stops rendering here.
WriteAttribute("src", Tuple.Create(" src=\"", 3030), Tuple.Create("\"", 3201)
            
            #line 55 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 3036), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[1][2].IconUrlHash,index = 2, type = 3 })
            
            #line default
            #line hidden
, 3036), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 56 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[1][2]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group\">\r\n    <div class=\"col-md-offset-2 col-md-10 satisfaction-icons\">\r\n        <div class=\"satisfaction-radio\">\r\n            <label>\r\n                ");

            
            #line 60 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // Four-icon scale. It posts 4 for NumberOfIcons and shows the elements of NewIcons[2]
           // at indices 0 to 3, each with type 4 in its URL.
           Write(Html.RadioButtonFor(m=>m.NumberOfIcons,4));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 3672), Tuple.Create("\"", 3842)
            
            #line 63 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 3678), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[2][0].IconUrlHash,index = 0, type = 4 })
            
            #line default
            #line hidden
, 3678), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 64 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[2][0]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 3973), Tuple.Create("\"", 4143)
            
            #line 66 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 3979), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[2][1].IconUrlHash,index = 1, type = 4 })
            
            #line default
            #line hidden
, 3979), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 67 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[2][1]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 4274), Tuple.Create("\"", 4444)
            
            #line 69 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 4280), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[2][2].IconUrlHash,index = 2, type = 4 })
            
            #line default
            #line hidden
, 4280), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 70 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[2][2]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Fourth and last icon of row 2, at index 3 with type 4. Every icon here follows the same pattern:
// an img with a GetIcon URL, an indentation literal, then EditorFor on the same element.
WriteAttribute("src", Tuple.Create(" src=\"", 4575), Tuple.Create("\"", 4745)
            
            #line 72 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 4581), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[2][3].IconUrlHash,index = 3, type = 4 })
            
            #line default
            #line hidden
, 4581), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 73 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[2][3]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group\">\r\n    <div class=\"col-md-offset-2 col-md-10 satisfaction-icons\">\r\n        <div class=\"satisfaction-radio\">\r\n            <label>\r\n                ");

            
            #line 77 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // Five-icon scale with value 5, drawn from NewIcons[3] at indices 0 to 4. After its
           // icons, this group also carries the ShowCsat option.
           Write(Html.RadioButtonFor(m=>m.NumberOfIcons,5));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 5216), Tuple.Create("\"", 5386)
            
            #line 80 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 5222), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[3][0].IconUrlHash,index = 0, type = 5 })
            
            #line default
            #line hidden
, 5222), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 81 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[3][0]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 5517), Tuple.Create("\"", 5687)
            
            #line 83 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 5523), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[3][1].IconUrlHash,index = 1, type = 5 })
            
            #line default
            #line hidden
, 5523), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 84 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[3][1]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 5818), Tuple.Create("\"", 5988)
            
            #line 86 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 5824), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[3][2].IconUrlHash,index = 2, type = 5 })
            
            #line default
            #line hidden
, 5824), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 87 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[3][2]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 6119), Tuple.Create("\"", 6289)
            
            #line 89 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 6125), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[3][3].IconUrlHash,index = 3, type = 5 })
            
            #line default
            #line hidden
, 6125), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 90 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[3][3]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Fifth icon of row 3, at index 4 with type 5, so row 3 needs five elements.
WriteAttribute("src", Tuple.Create(" src=\"", 6420), Tuple.Create("\"", 6590)
            
            #line 92 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 6426), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[3][4].IconUrlHash,index = 4, type = 5 })
            
            #line default
            #line hidden
, 6426), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 93 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[3][4]));

            
            #line default
            #line hidden
// After the last five-icon cell, a margin-left-bigger block inside the same satisfaction-icons row
// holds the ShowCsat checkbox and its help text.
WriteLiteral("\r\n        </div>\r\n        <div class=\"margin-left-bigger\">\r\n            <div class=\"checkbox\">\r\n                <label>\r\n                    ");

            
            #line 96 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               // ShowCsat sits inside the five-icon group. Passing the id explicitly fixes it at
               // ShowCsat even if the view is rendered under a field prefix; the name still
               // follows the usual prefixing, and the hidden false input is emitted as with any
               // CheckBoxFor.
               Write(Html.CheckBoxFor(m=>m.ShowCsat,new { id="ShowCsat"}));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 96 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                       // Label text for the checkbox; the single-space
                                                                       // literal before it keeps the box and the words
                                                                       // apart.
                                                                       Write(LocalResources.Administration.Satisfactions._Satisfaction.ShowCsat);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n                <div class=\"help-block margin-left-big\">\r\n" +
"                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 99 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(LocalResources.Administration.Satisfactions._Satisfaction.CsatDescription);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div" +
" class=\"form-group\">\r\n    <div class=\"col-md-offset-2 col-md-10 satisfaction-icons\">" +
"\r\n        <div class=\"satisfaction-radio\">\r\n            <label>\r\n                " +
"");

            
            #line 104 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // Seven-icon scale with value 7, using NewIcons[4] at indices 0 to 6. The options jump
           // from 5 to 7, so no six-icon choice is rendered.
           Write(Html.RadioButtonFor(m=>m.NumberOfIcons,7));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n          " +
"  <img");

// Row 4, element 0, type 7. As in the earlier rows, type carries the scale value 7 and not the row
// number 4.
WriteAttribute("src", Tuple.Create(" src=\"", 7628), Tuple.Create("\"", 7799)
            
            #line 107 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 7634), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[4][0].IconUrlHash, index = 0, type = 7 })
            
            #line default
            #line hidden
, 7634), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 108 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[4][0]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 7930), Tuple.Create("\"", 8101)
            
            #line 110 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 7936), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[4][1].IconUrlHash, index = 1, type = 7 })
            
            #line default
            #line hidden
, 7936), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 111 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[4][1]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 8232), Tuple.Create("\"", 8403)
            
            #line 113 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 8238), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[4][2].IconUrlHash, index = 2, type = 7 })
            
            #line default
            #line hidden
, 8238), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 114 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[4][2]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 8534), Tuple.Create("\"", 8705)
            
            #line 116 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 8540), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[4][3].IconUrlHash, index = 3, type = 7 })
            
            #line default
            #line hidden
, 8540), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 117 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[4][3]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 8836), Tuple.Create("\"", 9007)
            
            #line 119 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 8842), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[4][4].IconUrlHash, index = 4, type = 7 })
            
            #line default
            #line hidden
, 8842), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 120 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[4][4]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 9138), Tuple.Create("\"", 9309)
            
            #line 122 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 9144), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[4][5].IconUrlHash, index = 5, type = 7 })
            
            #line default
            #line hidden
, 9144), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 123 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[4][5]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Seventh and last icon of the seven-icon scale, at index 6, so row 4 must hold at least seven
// elements.
WriteAttribute("src", Tuple.Create(" src=\"", 9440), Tuple.Create("\"", 9611)
            
            #line 125 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 9446), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[4][6].IconUrlHash, index = 6, type = 7 })
            
            #line default
            #line hidden
, 9446), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 126 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[4][6]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group\">\r\n    <div class=\"col-md-offset-2 col-md-10 satisfaction-icons\">\r\n        <div class=\"satisfaction-radio\">\r\n            <label>\r\n                ");

            
            #line 130 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // Ten-point option with value 10, backed by NewIcons[5]. Unlike the other rows, its
           // icon count does not equal its value. Indices run from 0 to 10, so the row shows
           // eleven icons and needs eleven elements.
           Write(Html.RadioButtonFor(m=>m.NumberOfIcons,10));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Row 5, element 0, type 10. For a Model.Id of 12, the query would include satisfactionId=12,
// index=0 and type=10 along with this element's iconUrlHash.
WriteAttribute("src", Tuple.Create(" src=\"", 10081), Tuple.Create("\"", 10250)
            
            #line 133 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 10087), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][0].IconUrlHash, index = 0, type = 10 })
            
            #line default
            #line hidden
, 10087), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 134 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][0]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 10381), Tuple.Create("\"", 10550)
            
            #line 136 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 10387), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][1].IconUrlHash, index = 1, type = 10 })
            
            #line default
            #line hidden
, 10387), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 137 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][1]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 10681), Tuple.Create("\"", 10850)
            
            #line 139 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 10687), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][2].IconUrlHash, index = 2, type = 10 })
            
            #line default
            #line hidden
, 10687), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 140 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][2]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 10981), Tuple.Create("\"", 11150)
            
            #line 142 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 10987), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][3].IconUrlHash, index = 3, type = 10 })
            
            #line default
            #line hidden
, 10987), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 143 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][3]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 11281), Tuple.Create("\"", 11450)
            
            #line 145 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 11287), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][4].IconUrlHash, index = 4, type = 10 })
            
            #line default
            #line hidden
, 11287), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 146 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][4]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 11581), Tuple.Create("\"", 11750)
            
            #line 148 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 11587), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][5].IconUrlHash, index = 5, type = 10 })
            
            #line default
            #line hidden
, 11587), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 149 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][5]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 11881), Tuple.Create("\"", 12050)
            
            #line 151 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 11887), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][6].IconUrlHash, index = 6, type = 10 })
            
            #line default
            #line hidden
, 11887), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 152 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][6]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 12181), Tuple.Create("\"", 12350)
            
            #line 154 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 12187), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][7].IconUrlHash, index = 7, type = 10 })
            
            #line default
            #line hidden
, 12187), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 155 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][7]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 12481), Tuple.Create("\"", 12650)
            
            #line 157 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 12487), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][8].IconUrlHash, index = 8, type = 10 })
            
            #line default
            #line hidden
, 12487), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 158 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][8]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

WriteAttribute("src", Tuple.Create(" src=\"", 12781), Tuple.Create("\"", 12950)
            
            #line 160 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 12787), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][9].IconUrlHash, index = 9, type = 10 })
            
            #line default
            #line hidden
, 12787), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 161 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][9]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"satisfaction-icon\">\r\n            <img");

// Eleventh icon of the ten-point scale, with index 10 and type 10. This is the highest index read
// from NewIcons anywhere in the view.
WriteAttribute("src", Tuple.Create(" src=\"", 13081), Tuple.Create("\"", 13252)
            
            #line 163 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
, Tuple.Create(Tuple.Create("", 13087), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { satisfactionId = Model.Id, iconUrlHash = Model.NewIcons[5][10].IconUrlHash, index = 10, type = 10 })
            
            #line default
            #line hidden
, 13087), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("            ");

            
            #line 164 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(Html.EditorFor(m=>m.NewIcons[5][10]));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div class=\"margin-left-bigger\">\r\n            <div class" +
"=\"checkbox\">\r\n                <label>\r\n                    ");

            
            #line 167 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               // ShowNps belongs to the ten-point group, as ShowCsat belongs to the five-icon one,
               // and its explicit id is fixed in the same way.
               Write(Html.CheckBoxFor(m=>m.ShowNps,new { id="ShowNps"}));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 167 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                       Write(LocalResources.Administration.Satisfactions._Satisfaction.ShowNps);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n                <div class=\"help-block margin-left-big" +
"\">\r\n                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 169 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(LocalResources.Administration.Satisfactions._Satisfaction.NpsDescription);

            
            #line default
            #line hidden
// Closes the rating-scale area. The services group that follows gets the margin-top-big spacing.
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n" +
"<div class=\"form-group margin-top-big\">\r\n    <label class=\"col-md-2 control-label\"" +
">\r\n");

WriteLiteral("        ");

            
            #line 171 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
   Write(LocalResources.Administration.Satisfactions._Satisfaction.Services);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </label>\r\n    <div class=\"col-md-10\">\r\n");

WriteLiteral("        ");

            
            #line 174 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
   // Renders the service selector through the DropDownServiceTreeFor extension, bound to
   // SelectedServices, with Model.ServiceTree as the source. The attributes go in a dictionary
   // rather than an anonymous object because a key like data-placeholder contains a hyphen, which
   // is not a valid C# member name. Its placeholder is the localized All text, and the element id
   // is Services.
   Write(Html.DropDownServiceTreeFor(m => m.SelectedServices, Model.ServiceTree, new Dictionary<string, object>()
                                      {
                                        {"id","Services"},
                                        {"multiple",null},
                                        {"data-placeholder", LocalResources.Administration.Satisfactions._Satisfaction.All},
                                        {"class","searchable100Template form-control"}
                                      }
                                          ));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div class=\"help-block\">\r\n            <i class=\"fa fa-info-circle\" aria-hid" +
"den=\"true\"></i>\r\n");

WriteLiteral("            ");

            
            #line 181 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(LocalResources.Administration.Satisfactions._Satisfaction.IfYouDoNotChooseAnyService);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div class=\"form-group\">\r\n    <div class=\"co" +
"l-md-offset-2 col-md-10\">\r\n        <div class=\"checkbox\">\r\n            <label>\r\n  " +
"              ");

            
            #line 189 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // CanUserEdit and DisableLinkForOperator share one checkbox div. Each CheckBoxFor still
           // emits its own hidden false input, so both flags post a value whether or not they are
           // ticked.
           Write(Html.CheckBoxFor(m=>m.CanUserEdit, new { }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 189 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                          Write(LocalResources.Administration.Satisfactions._Satisfaction.UserCanChangeTheRating);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </label>\r\n            <div class=\"help-block margin-left-big\">\r\n    " +
"            <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                ");

            
            #line 192 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           Write(LocalResources.Administration.Satisfactions._Satisfaction.UserCanChangeHisRatingLater);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n            <label>\r\n                ");

            
            #line 195 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           Write(Html.CheckBoxFor(m=>m.DisableLinkForOperator, new { }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 195 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                Write(LocalResources.Administration.Satisfactions._Satisfaction.DisableLinkForOperator);

            
            #line default
            #line hidden
// Closes the user-edit group and opens the ObtainingRatings group. That group holds the
// EvaluationType choice and nests all the email, after-fill and comment settings beneath it.
WriteLiteral("\r\n            </label>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group\""+
">\r\n    <label class=\"col-md-2 control-label\">\r\n");

WriteLiteral("        ");

            
            #line 202 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
   Write(LocalResources.Administration.Satisfactions._Satisfaction.ObtainingRatings);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </label>\r\n    <div class=\"col-md-10\">\r\n        <div class=\"radio\">\r\n            " +
"<label>\r\n                ");

            
            #line 206 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           // Only one option, value 2, is rendered for EvaluationType. It is checked only when the
           // model or the posted ModelState value is 2, and this markup offers no second radio to
           // switch to.
           Write(Html.RadioButtonFor(m=>m.EvaluationType,2));

            
            #line default
            #line hidden
WriteLiteral(" <strong>");

            
            #line 206 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                               Write(LocalResources.Administration.Satisfactions._Satisfaction.RatingClosedTicket);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n            </label>\r\n            <div class=\"help-block margin-left-big" +
"\">\r\n                <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                ");

            
            #line 209 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           Write(LocalResources.Administration.Satisfactions._Satisfaction.AfterTicketWillBeClosed);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"margin-left-big\">\r\n         " +
"   <div class=\"checkbox\">\r\n                <label>\r\n                    ");

            
            #line 213 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               // SendEmail and the hours box below are written into the same label, so the
               // sentence reads: checkbox, Send, link, WithRating text, number box, hours text.
               // Each single-space literal between these writes keeps the words apart; removing
               // one runs them together.
               Write(Html.CheckBoxFor(m=>m.SendEmail,new { id="SendEmail"}));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 213 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                  Write(LocalResources.Administration.Satisfactions._Satisfaction.Send);

            
            #line default
            #line hidden
// The href javascript:void(0) makes a click do nothing by itself; the anchor only carries the
// satisfaction-notification class. The subject and text editors for the notification are in the
// DialogEmailNotification block further down.
WriteLiteral(" <a href=\"javascript:void(0)\" class=\"satisfaction-notification\">");

            
            #line 213 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                                                                                          Write(LocalResources.Administration.Satisfactions._Satisfaction.Email);

            
            #line default
            #line hidden
WriteLiteral("</a> ");

            
            #line 213 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                                                                                                                                                                  Write(LocalResources.Administration.Satisfactions._Satisfaction.WithRating);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 213 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                                                                                                                                                                                                                                                                         // Number input for SendAfterClosureHours. The type,
                                                                                                                                                                                                                                                                                                                                         // min, max and width attributes are plain HTML, so
                                                                                                                                                                                                                                                                                                                                         // the browser limits entries to 0 through 9999, but
                                                                                                                                                                                                                                                                                                                                         // they do not check a posted value on the server.
                                                                                                                                                                                                                                                                                                                                         // Any server-side error appears through the
                                                                                                                                                                                                                                                                                                                                         // ValidationMessageFor just below.
                                                                                                                                                                                                                                                                                                                                         Write(Html.TextBoxFor(m=>m.SendAfterClosureHours, new { type="number",min=0,max=9999,style="width: 60px;"} ));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 213 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                               Write(LocalResources.Administration.Satisfactions._Satisfaction.HoursAfterTicketClosed);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n                <div class=\"valid-error\">\r\n");

WriteLiteral("                    ");

            
            #line 216 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(Html.ValidationMessageFor(m=>m.SendAfterClosureHours));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div class=\"help-block margin-left-big" +
"\">\r\n                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 219 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(LocalResources.Administration.Satisfactions._Satisfaction.AfterTicketIsClosedEmailWillBeSent);

            
            #line default
            #line hidden
// Opens the block with the two ActionAfterFill choices, marked by the satisfaction-url-setting
// class and nested under the email option.
WriteLiteral("\r\n                </div>\r\n            </div>\r\n\r\n            <div class=\"margin-le" +
"ft-big satisfaction-url-setting\">\r\n                <div class=\"radio\">\r\n              " +
"      <label>\r\n                        ");

            
            #line 224 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                   // ActionAfterFill posts 1 for the redirect option and 2 for the custom-text
                   // option. Both radios get explicit ids because RadioButtonFor would otherwise
                   // give each the same id, taken from the property name.
                   Write(Html.RadioButtonFor(m=>m.ActionAfterFill,1,new { id="ActionAfterFillUrl"}));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 224 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                              Write(LocalResources.Administration.Satisfactions._Satisfaction.RedirectToUrl);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </label>\r\n                    <div class=\"margin-left-big margin-" +
"top-small\">\r\n                        <div>\r\n");

WriteLiteral("                            ");

            
            #line 227 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       // RedirectUrl text box. The @ lets the C# keyword class be used as the
                       // property name, so the attribute comes out as class. The placeholder shows
                       // the localized Web text, which the helper encodes for the attribute.
                       Write(Html.TextBoxFor(m=>m.RedirectUrl,new { @class="form-control",placeholder= LocalResources.Administration.Satisfactions._Satisfaction.Web}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                        <div class=\"help-block\">" +
"\r\n                            <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r" +
"\n");

WriteLiteral("                            ");

            
            #line 230 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.UserWillBeRedirectToTheSpecifiedUrlAfterSubmitingReviews);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </di" +
"v>\r\n                <div class=\"radio\">\r\n                    <label>\r\n              " +
"          ");

            
            #line 235 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                   Write(Html.RadioButtonFor(m=>m.ActionAfterFill,2,new { id="ActionAfterFillOwnText"}));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 235 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                   Write(LocalResources.Administration.Satisfactions._Satisfaction.Show);

            
            #line default
            #line hidden
// Like the email link, this void link only carries a class, satisfaction-own-text. The editor for
// the custom text is the DialogOwnText block near the end, and of the related fields only the
// TextAfterFilling hidden field has a name that binds to the model.
WriteLiteral(" <a href=\"javascript:void(0)\" class=\"satisfaction-own-text\">");

            
            #line 235 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                                                                                                 Write(LocalResources.Administration.Satisfactions._Satisfaction.CustomText);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </label>\r\n                    <div class=\"help-block\">\r\n   " +
"                     <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                        ");

            
            #line 238 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                   Write(LocalResources.Administration.Satisfactions._Satisfaction.TextIsDisplayedToTheUserAfterSubmitingReviews);

            
            #line default
            #line hidden
// An empty margin-top div adds vertical space between the after-fill choices and the checkboxes
// below.
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n     " +
"       <div class=\"margin-top\"></div>\r\n\r\n            <div class=\"checkbox\">\r\n        " +
"        <label>\r\n                    ");

            
            #line 246 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               // SendAfterReopen, CanAddManually and ShowFieldForComment are independent booleans,
               // each with its own checkbox block and help text.
               Write(Html.CheckBoxFor(m=>m.SendAfterReopen,new { }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 246 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                         Write(LocalResources.Administration.Satisfactions._Satisfaction.SendTheSatisfactionAgain);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n                <div class=\"help-block margin-left-big" +
"\">\r\n                    <i class=\"fa fa-info-circle \" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 249 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(LocalResources.Administration.Satisfactions._Satisfaction.AfterTicketIsClosedEmailWillBeSentWithRating);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n\r\n            <div class=\"checkbox\">" +
"\r\n                <label>\r\n                    ");

            
            #line 253 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(Html.CheckBoxFor(m=>m.CanAddManually,new { }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 253 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                          Write(LocalResources.Administration.Satisfactions._Satisfaction.TheSatisfactionCanInsertBeforeTicketWillBeClosed);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n                <div class=\"help-block margin-left-big" +
"\">\r\n                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 256 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(LocalResources.Administration.Satisfactions._Satisfaction.TheOperatorCanEnableTheSatisfactionAnytimeInTicketDetail);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n\r\n            <div class=\"checkbox\">" +
"\r\n                <label>\r\n                    ");

            
            #line 260 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(Html.CheckBoxFor(m=>m.ShowFieldForComment,new { }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 260 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                            Write(LocalResources.Administration.Satisfactions._Satisfaction.ShowFieldForComment);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n                <div class=\"margin-top-small\">\r\n");

WriteLiteral("                    ");

            
            #line 263 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               // The CommentLabel box is rendered whatever ShowFieldForComment holds, styled with
               // form-control.
               Write(Html.TextBoxFor(m=>m.CommentLabel,new { @class="form-control"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div class=\"help-block\">\r\n           " +
"         <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                    ");

            
            #line 266 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               Write(LocalResources.Administration.Satisfactions._Satisfaction.ShowFieldForToInsertCommentWhichWillConnectedToEvaluation);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <div class=\"margin-left-big" +
" \">\r\n                <div class=\"checkbox\">\r\n                    <label>\r\n    " +
"                    ");

            
            #line 270 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                   // The property name RequeiredCommentForSelectedSatisfaction is used as spelled,
                   // and the explicit id repeats it, so any lookup by id must use the same
                   // spelling.
                   Write(Html.CheckBoxFor(m=>m.RequeiredCommentForSelectedSatisfaction,new { id="RequeiredCommentForSelectedSatisfaction"}));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 270 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                                       Write(LocalResources.Administration.Satisfactions._Satisfaction.RequiredCommentForSelectedSatisfaction);

            
            #line default
            #line hidden
// Writes the SelectedIconsRequeiredComment multi-select with no options, so it has nothing to post
// until options are added in the browser. The model's current choice for it,
// Model.SelectedIconsRequeiredComment, appears only as the selectedIconsForRequiredComment script
// variable at the end.
WriteLiteral("\r\n                    </label>\r\n                    <div class=\"margin-top-small\">" +
"\r\n                        <select id=\"SelectedIconsRequeiredComment\" name=\"Selected" +
"IconsRequeiredComment\" class=\"searchable100\" style=\"width:250px;\" multiple=\"multipl" +
"e\"></select>\r\n                    </div>\r\n                </div>\r\n            " +
"</div>\r\n\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n");

WriteLiteral("\r\n\r\n<div class=\"form-group\">\r\n    <div class=\"col-md-offset-3 col-md-9\">\r\n\r\n   " +
" </div>\r\n</div>\r\n<div class=\"form-group\">\r\n    <label class=\"col-md-2 control-label" +
"\">\r\n");

WriteLiteral("        ");

            
            #line 286 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
   Write(LocalResources.Administration.Satisfactions._Satisfaction.NotificationAboutNewSatisfaction);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </label>\r\n    <div class=\"col-md-10\">\r\n");

WriteLiteral("        ");

            
            #line 289 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
   // SelectedEmails is a select filled from Model.Emails. MVC turns the underscore in
   // data_placeholder into a hyphen, giving data-placeholder. With multiple=multiple, the browser
   // posts each chosen entry under the same name.
   Write(Html.DropDownListFor(m=>m.SelectedEmails,Model.Emails, new {id="Emails",multiple="multiple",
                                      data_placeholder=LocalResources.Administration.Satisfactions._Satisfaction.SearchUserOrInsertEmailAddress}));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        <div class=\"help-block\">\r\n            <i class=\"fa fa-info-circle\" aria-h" +
"idden=\"true\"></i>\r\n");

WriteLiteral("            ");

            
            #line 293 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
       Write(LocalResources.Administration.Satisfactions._Satisfaction.NotificationWillSendOnEmailAddressAboutNewRating);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n<div class=\"form-group\">\r\n    <div class=\"col" +
"-md-offset-2 col-md-10\">\r\n        <div class=\"checkbox\">\r\n            <label>\r\n       " +
"         ");

            
            #line 299 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
               // NotitificationOnlyFor is spelled as in the model, with a matching explicit id.
               Write(Html.CheckBoxFor(m=>m.NotitificationOnlyFor,new { id="NotitificationOnlyFor"}));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 299 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                            Write(LocalResources.Administration.Satisfactions._Satisfaction.WarmOnlyOnSelectedRatings);

            
            #line default
            #line hidden
// Like the required-comment select, SelectedIconsForNotifications is written empty. The model's
// selection for it appears only as the selectedIcons script variable.
WriteLiteral("\r\n            </label>\r\n            <div class=\"margin-top-small\">\r\n              " +
"  <select id=\"SelectedIconsForNotifications\" name=\"SelectedIconsForNotifications\"" +
" class=\"searchable100\" style=\"width:250px;\" multiple=\"multiple\"></select>\r\n         " +
"   </div>\r\n            <div class=\"help-block\">\r\n                <i class=\"fa fa" +
"-info-circle\" aria-hidden=\"true\"></i>\r\n");

WriteLiteral("                ");

            
            #line 303 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
           Write(LocalResources.Administration.Satisfactions._Satisfaction.NotificationWillBeSentOnlyWhenTheUserSelectOneOfTheRatingsUpper);

            
            #line default
            #line hidden
// Closes the notification section. The hidden fields and dialogs that follow sit outside every
// form-group.
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n");

            
            #line 310 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
// Three hidden fields carry NotificationSubject, NotificationText and TextAfterFilling with the
// form. They are the only elements in this view named for these properties, so text typed into the
// dialog editors below reaches the server only if it ends up in these fields.
Write(Html.HiddenFor(m=>m.NotificationSubject, new { id="NotificationSubject"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 311 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
Write(Html.HiddenFor(m=>m.NotificationText, new { id="NotificationText"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 312 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
Write(Html.HiddenFor(m=>m.TextAfterFilling, new { id="TextAfterFilling"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

// Starts the email notification dialog. The tag is written in fragments (id, class, then the title
// attribute) that join into one opening tag, and the hidden class keeps it out of view until that
// class is removed.
WriteLiteral("<div");

WriteLiteral(" id=\"DialogEmailNotification\"");

WriteLiteral(" class=\"hidden\"");

// The title is the localized NotificationEmail text, written through WriteAttribute, which encodes
// the computed value for the attribute.
WriteAttribute("title", Tuple.Create(" title=\"", 25842), Tuple.Create("\"", 25926)
            
            #line 315 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                      , Tuple.Create(Tuple.Create("", 25850), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Satisfactions._Satisfaction.NotificationEmail
            
            #line default
            #line hidden
, 25850), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(">");

            
            #line 316 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                          Write(LocalResources.Administration.Satisfactions._Satisfaction.Subject);

            
            #line default
            #line hidden
// The subject input has an id but no name attribute, so a form post never includes it; the
// NotificationSubject hidden field is the one that binds to the model.
WriteLiteral("</label>\r\n        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"DialogNotificationSubject\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" />\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div>\r\n            <label");

WriteLiteral(" class=\"control-label\"");

WriteLiteral(">");

            
            #line 319 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                            Write(LocalResources.Administration.Satisfactions._Satisfaction.Text);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <textarea");

// Textarea for the notification body, also without a name. The tinymce class is a marker that a
// TinyMCE setup on the page can select.
WriteLiteral(" id=\"DialogNotificationText\"");

WriteLiteral(" class=\"tinymce\"");

WriteLiteral("></textarea>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"col-md-3\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"satisfaction-email-notifications-explanatory-box\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" class=\"satisfaction-info\"");

WriteLiteral("><strong><i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 326 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                                                                      Write(LocalResources.Administration.Satisfactions._Satisfaction.SpecialStringValues);

            
            #line default
            #line hidden
WriteLiteral("</strong></span>\r\n                    <dl>\r\n                        <dt><a");

// Each token is a link whose href calls addText with the same token that is shown as its text; for
// example, clicking %TICKET_ID% calls addText('%TICKET_ID%'). The escaped quotes produce single
// quotes in the markup, and a new token needs the same string in both places.
WriteLiteral(" href=\"javascript:addText(\'%TICKET_SUBJECT%\')\"");

WriteLiteral(">%TICKET_SUBJECT%</a></dt>\r\n                        <dd>");

            
            #line 328 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.SubjectTicket);

            
            #line default
            #line hidden
WriteLiteral("</dd>\r\n                        <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TICKET_OPERATOR%\')\"");

WriteLiteral(">%TICKET_OPERATOR%</a></dt>\r\n                        <dd>");

            
            #line 329 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.TicketOperator);

            
            #line default
            #line hidden
WriteLiteral("  </dd>\r\n                        <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TICKET_ID%\')\"");

WriteLiteral(">%TICKET_ID%</a></dt>\r\n                        <dd>");

            
            #line 330 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.ReferenceIdTicket);

            
            #line default
            #line hidden
WriteLiteral("</dd>\r\n                        <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%TICKET_URL%\')\"");

WriteLiteral(">%TICKET_URL%</a></dt>\r\n                        <dd>");

            
            #line 331 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.UrlToTheTicket);

            
            #line default
            #line hidden
WriteLiteral("</dd>\r\n                        <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%QUESTION_LINK%\')\"");

WriteLiteral(">%QUESTION_LINK%</a></dt>\r\n                        <dd>");

            
            #line 332 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.SatisfactionLink);

            
            #line default
            #line hidden
WriteLiteral("</dd>\r\n                        <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%QUESTION_TEXT%\')\"");

WriteLiteral(">%QUESTION_TEXT%</a></dt>\r\n                        <dd>");

            
            #line 333 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.SatisfactionQuestion);

            
            #line default
            #line hidden
WriteLiteral("</dd>\r\n                        <dt><a");

WriteLiteral(" href=\"javascript:addText(\'%QUESTION_ICONS%\')\"");

WriteLiteral(">%QUESTION_ICONS%</a></dt>\r\n                        <dd>");

            
            #line 334 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                       Write(LocalResources.Administration.Satisfactions._Satisfaction.SatisfactionIcon);

            
            #line default
            #line hidden
// Ends the token list and the email dialog. The dl pairs each token (dt) with its localized
// description (dd).
WriteLiteral("</dd>\r\n                    </dl>\r\n                </div>\r\n            </div>\r\n " +
"       </div>\r\n    </div>\r\n</div>\r\n\r\n");

// Second dialog block, for the text shown after a rating is filled in. Its title is the localized
// CustomText string, built the same way as the email dialog title, and it starts hidden by class.
WriteLiteral("<div");

WriteLiteral(" id=\"DialogOwnText\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 28485), Tuple.Create("\"", 28562)
            
            #line 339 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                                  , Tuple.Create(Tuple.Create("", 28493), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Satisfactions._Satisfaction.CustomText
            
            #line default
            #line hidden
, 28493), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

WriteLiteral("\r\n");

WriteLiteral("        <textarea");

WriteLiteral(" type=\"text\"");

// DialogTextAfterFilling has an id but no name, so its content is not posted with the form;
// TextAfterFilling is the named field.
WriteLiteral(" id=\"DialogTextAfterFilling\"");

WriteLiteral(" class=\"tinymce\"");

WriteLiteral("></textarea>\r\n    </div>\r\n</div>\r\n\r\n");

// The closing script block declares four page-level variables holding the model's current
// selections, so script in the page can read them.
WriteLiteral("<script>\r\n    var defaultValueForServices = ");

            
            #line 350 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                              Write(Json.Encode(Model.SelectedServices));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var selectedEmails = ");

            
            #line 351 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                    // Html.Raw stops Write from HTML-encoding the JSON from Json.Encode, so quotes
                    // and brackets reach the script unchanged and the value is a JavaScript
                    // literal.
                    Write(Html.Raw(Json.Encode(Model.SelectedEmails)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var selectedIcons = ");

            
            #line 352 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                  // Model.SelectedIconsForNotifications becomes selectedIcons, a name that differs
                  // both from the property and from the select id SelectedIconsForNotifications.
                  Write(Html.Raw(Json.Encode(Model.SelectedIconsForNotifications)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var selectedIconsForRequiredComment = ");

            
            #line 353 "..\..\Areas\Admin\Views\Satisfactions\_Satisfaction.cshtml"
                                      // The required-comment selection, under the property
                                      // spelling SelectedIconsRequeiredComment, becomes
                                      // selectedIconsForRequiredComment.
                                      Write(Html.Raw(Json.Encode(Model.SelectedIconsRequeiredComment)));

            
            #line default
            #line hidden
// Closes the script. The semicolons and the var declarations come from the literals between the
// value writes, so each value write must stay between a literal ending in = and one starting with
// a semicolon.
WriteLiteral(";\r\n</script>");

        }
    }
}
#pragma warning restore 1591
