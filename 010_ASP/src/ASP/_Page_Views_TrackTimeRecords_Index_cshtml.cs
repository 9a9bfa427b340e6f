/*
 * Renders the time-records index page as HTML for a TrackTimeRecordIndexModel. The page has a
 * toolbar of actions, a collapsible filter panel, two tabs over an empty grid container, a set of
 * hidden dialog bodies and a short startup script. Execute writes everything in one pass, mixing
 * literal markup with model values, resource strings and the current user. Its stylesheet and
 * script references go into a layout section named head. The server only emits containers, element
 * ids, js- classes and JavaScript function names; grid loading, the stopwatch, filtering, bulk
 * edits and exports all run in the browser. Those names are therefore a contract with the page
 * script, and admin, print and project controls appear only when the user or model allows them.
 */
namespace ASP {
    #line 5 "Views\TrackTimeRecords\Index.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    #line 8 "Views\TrackTimeRecords\Index.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Helpers;
    
    #line 1 "Views\TrackTimeRecords\Index.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Mvc.Ajax;
    
    #line 9 "Views\TrackTimeRecords\Index.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    using System.Web.Routing;

    #line 6 "Views\TrackTimeRecords\Index.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    
    #line 3 "Views\TrackTimeRecords\Index.cshtml"
    using Requestor.Application.Core.Users;
    
    #line default
    #line hidden
    
    #line 4 "Views\TrackTimeRecords\Index.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 2 "Views\TrackTimeRecords\Index.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 7 "Views\TrackTimeRecords\Index.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    using RequestorWebMVC;
    
    #line 18 "Views\TrackTimeRecords\Index.cshtml"
    
    
    #line default
    #line hidden
    
    #line 19 "Views\TrackTimeRecords\Index.cshtml"
    using RequestorWebMVC.App_Start;
    
    #line default
    #line hidden
    
    #line 20 "Views\TrackTimeRecords\Index.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    
    #line 21 "Views\TrackTimeRecords\Index.cshtml"
    using RequestorWebMVC.Models.Grids;
    
    #line default
    #line hidden
    
    #line 22 "Views\TrackTimeRecords\Index.cshtml"
    using Trirand.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 23 "Views\TrackTimeRecords\Index.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 24 "Views\TrackTimeRecords\Index.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 25 "Views\TrackTimeRecords\Index.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    using Requestor.Application.Security.Authorizations;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using MvcSiteMapProvider.Web.UrlResolver;
    
    #line 26 "Views\TrackTimeRecords\Index.cshtml"
    
    
    #line default
    #line hidden
    
    #line 27 "Views\TrackTimeRecords\Index.cshtml"
    using MvcSiteMapProvider.Visitor;
    
    #line default
    #line hidden
    using System.ComponentModel.DataAnnotations;
    
    #line 29 "Views\TrackTimeRecords\Index.cshtml"
    using System.Web.Http.Routing;
    
    #line default
    #line hidden
    using MvcCheckBoxList.Model;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Net.Http;
    using System.Net.Http.Headers;
    
    /// <summary>
    /// View page typed to TrackTimeRecordIndexModel, which the base class exposes as Model; Execute
    /// is the single method that produces output. Model collections such as
    /// TrackTimeRecordsPrintSchemas and Groups are read with Any() directly, so whoever builds the
    /// model must supply non-null collections, and DefaultTrackTimeRecordPrintSchema is the only
    /// member that is checked for null.
    /// </summary>
    public class _Page_Views_TrackTimeRecords_Index_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TrackTimeRecordIndexModel>
    {
        /// <summary>
        /// Parameterless constructor with no setup of its own; context, model and output writer are
        /// supplied by the framework before Execute runs, so no member may be read here.
        /// </summary>
        public _Page_Views_TrackTimeRecords_Index_cshtml()
        {
        }
        /// <summary>
        /// Typed access to the running application object through a direct cast, which throws
        /// InvalidCastException if Context.ApplicationInstance is not a global_asax; Execute never
        /// reads it.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page from top to bottom. Each WriteLiteral, Write and WriteAttribute
        /// appends to the output in call order, so moving a call moves its markup. Only ver and
        /// user are computed up front and read later; every other value is fetched where it is
        /// written. Conditional blocks decide which fragments appear at all, rather than emitting
        /// hidden markup.
        /// </summary>
        public override void Execute()
        {
            
            #line 31 "Views\TrackTimeRecords\Index.cshtml"
  
    // Sets the title through ViewBag so the layout, which renders after this body, can place it in
    // the page head; the text comes from the same resource property that labels the CSV records
    // export further down.
    ViewBag.Title = TrackTimeRecords.Index.TimeRecords;

    // Version token appended as ?ver= to each asset URL in the head section. When the token
    // changes the URLs change, so browsers fetch the new files instead of reusing copies cached
    // under the old URLs; all three asset references must keep using it.
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;
    // Current membership user, fetched once and reused by both admin checks below. Both checks
    // read user.IsAdministrator directly, so rendering relies on this call returning a user.
    MembershipUserR user = MembershipR.GetUser();

            
            #line default
            #line hidden
// Blank lines between the code block and the section; they land in the body output, not in the
// head.
WriteLiteral("\r\n\r\n");


// Content for the layout's head section. The lambda is stored, not run at this point; it writes
// only when the layout renders that section, so its output goes into the head wherever this call
// sits, and it can still use ver captured above.
DefineSection("head", () => {

// First style lets text in the grid's fifth cell of each row wrap instead of staying on one line,
// so reordering grid columns changes which column it affects. Second style hides select2 result
// entries marked aria-disabled, so a disabled prompt option in a select2 list is never offered as
// a choice.
WriteLiteral("\r\n    <style>\r\n        .ui-jqgrid .ui-jqgrid-btable tbody tr.jqgrow td:nth-child(5) {\r\n  " +
"          white-space: normal !important;\r\n        }\r\n\r\n        .select2" +
"-results__options .select2-results__option[aria-disabled=true] {\r\n          " +
"  display: none;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascrip" +
"t\"");


// Page-specific script with the version token. Url.Content resolves the ~ prefix against the
// application root, so the path stays correct when the site runs under a virtual directory.
WriteAttribute("src", Tuple.Create(" src=\"", 621), Tuple.Create("\"", 693)
, Tuple.Create(Tuple.Create("", 627), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-TrackTimeRecords.js?ver=" + ver)
, 627), false)
);

// Closes the script tag; an external script element needs an explicit end tag, not a self-closing
// one.
WriteLiteral("></script>\r\n\r\n    <link");


// Stylesheet for the date-range picker, carrying the same version token so a release changes its
// URL together with the picker script below.
WriteAttribute("href", Tuple.Create(" href=\"", 717), Tuple.Create("\"", 780)
, Tuple.Create(Tuple.Create("", 724), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/daterangepicker.css?ver=" + ver)
, 724), false)
);

// Self-closing link element followed by the opening of the picker script tag, whose src is written
// next.
WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n    <script");


// Date-range picker script, resolved and versioned the same way as the other two assets.
WriteAttribute("src", Tuple.Create(" src=\"", 830), Tuple.Create("\"", 891)
, Tuple.Create(Tuple.Create("", 836), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/daterangepicker.js?ver=" + ver)
, 836), false)
);

// Ends the head section; everything after this goes to the page body.
WriteLiteral(" type=\"text/javascript\"></script>\r\n");

}
);

// Main form opens here and wraps the toolbar, filter panel and project selector. The hidden Ids
// field is written with no value, so only browser script can fill it. The form has no action or
// submit button, and every button below is type=button, so nothing in it posts by itself.
WriteLiteral("\r\n<form class=\"form-horizontal\">\r\n    <input type=\"hidden\" name=\"Ids\" id=\"Ids\" />\r\n  " +
"  <div class=\"margin-bottom\">\r\n        <div class=\"right\">\r\n");


            
            #line 57 "Views\TrackTimeRecords\Index.cshtml"
            
            
            #line default
            #line hidden
            
            #line 57 "Views\TrackTimeRecords\Index.cshtml"
             // Settings menu only for administrators; other users get no markup for it, not merely
             // hidden links, so its URLs never reach them.
             if (user.IsAdministrator)
            {
            
            
            #line default
            #line hidden
// Bootstrap dropdown with a cog toggle; dropdown-menu-right aligns the opened menu to the button's
// right edge, and the whole group floats right next to the stopwatch.
WriteLiteral("                <div class=\"btn-group right margin-left\">\r\n                    <b" +
"utton type=\"button\" class=\"btn btn-default dropdown-toggle\" data-toggle=\"dropd" +
"own\" aria-expanded=\"false\">\r\n                        <i class=\"fa fa-cog\" aria-" +
"hidden=\"true\"></i> <span class=\"caret\"></span>\r\n                    </button>\r" +
"\n                    <ul class=\"dropdown-menu dropdown-menu-right\" role=\"menu" +
"\">\r\n                        <li><a href=\"");


            
            #line 64 "Views\TrackTimeRecords\Index.cshtml"
                                // Url.Action builds each link from route values, so the URLs
                                // follow the routing setup. This one targets the TrackTimeRecords
                                // action in the RequestorModule area, while the next three go to
                                // Index actions of controllers in the Admin area.
                                Write(Url.Action("TrackTimeRecords", new { area = "RequestorModule" }));

            
            #line default
            #line hidden
// Unlike its neighbours, this menu caption is a fixed literal and not a resource property, so it
// stays the same whatever resource values are in effect.
WriteLiteral("\"><i class=\"fa fa-cog fa-fw\" aria-hidden=\"true\"></i> Přístupy</a></li>\r\n    " +
"                    <li><a href=\"");


            
            #line 65 "Views\TrackTimeRecords\Index.cshtml"
                                // Project administration link; its caption is the Projects
                                // resource written just after the icon.
                                Write(Url.Action("Index", "TrackTimeGroups", new { area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fas fa-project-diagram fa-fw\" aria-hidden=\"true\"></i> ");


            
            #line 65 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                              Write(TrackTimeRecords.Index.Projects);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                        <li><a href=\"");


            
            #line 66 "Views\TrackTimeRecords\Index.cshtml"
                                // Activity administration link, labelled with the Activities
                                // resource that the PDF and CSV summation exports also reuse.
                                Write(Url.Action("Index", "Activities", new { area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fas fa-briefcase fa-fw\"></i> ");


            
            #line 66 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                          Write(TrackTimeRecords.Index.Activities);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                        <li><a href=\"");


            
            #line 67 "Views\TrackTimeRecords\Index.cshtml"
                                // Print template administration link; these templates are the
                                // schemas offered by the print buttons further down.
                                Write(Url.Action("Index", "TrackTimeRecordsPrintSchemas", new { area = "Admin" }));

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fas fa-print fa-fw\"></i> ");


            
            #line 67 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                                   Write(TrackTimeRecords.Index.PrintTemplate);

            
            #line default
            #line hidden
// Closes the admin menu and its button group; the matching closing brace ends the
// administrator-only block.
WriteLiteral("</a></li>\r\n                    </ul>\r\n                </div>\r\n");


            
            #line 70 "Views\TrackTimeRecords\Index.cshtml"
            }
            
            #line default
            #line hidden
// Stopwatch group: every part carries a js-stop-watch class, which is how script can address it,
// so those class names must stay as written. The first button holds both state icons and the
// elapsed-time text.
WriteLiteral("\r\n            <div class=\"btn-group js-stop-watch\" role=\"group\">\r\n                <bu" +
"tton type=\"button\" class=\"btn btn-default js-stop-watch-startPause\"");


// Tooltip for the start/pause button uses the Run text from the StopWatch resources; the play icon
// below repeats the same title.
WriteAttribute("title", Tuple.Create(" title=\"", 2608), Tuple.Create("\"", 2646)
, Tuple.Create(Tuple.Create("", 2616), Tuple.Create<System.Object, System.Int32>(StopWatch.Run, 2616), false)
);

// Play icon is visible at first, while the pause icon after it starts with display:none, so only
// one of the two shows at a time, beginning with play.
WriteLiteral(">\r\n                    <i class=\"fa fa-play fa-fw\" style=\"color:green;\" aria-" +
"hidden=\"true\"");


WriteAttribute("title", Tuple.Create(" title=\"", 2737), Tuple.Create("\"", 2775)
, Tuple.Create(Tuple.Create("", 2745), Tuple.Create<System.Object, System.Int32>(StopWatch.Run, 2745), false)
);

WriteLiteral("></i>\r\n                    <i class=\"fa fa-pause fa-fw\" style=\"color:orange; displa" +
"y:none;\" aria-hidden=\"true\"");


// Pause icon carries its own Pause title, separate from the button's Run title.
WriteAttribute("title", Tuple.Create(" title=\"", 2886), Tuple.Create("\"", 2926)
, Tuple.Create(Tuple.Create("", 2894), Tuple.Create<System.Object, System.Int32>(StopWatch.Pause, 2894), false)
);

// Elapsed time is written as the fixed value 0:00:00 in hours, minutes and seconds; the server
// never fills in a running time, so any other value must be set in the browser.
WriteLiteral("></i>\r\n                    <strong class=\"js-stop-watch-time\">0:00:00</strong>\r\n   " +
"             </button>\r\n                <button type=\"button\" class=\"btn btn-def" +
"ault js-stop-watch-stop\"");


// Stop button titled with the StopWatch Stop text and marked with a red stop icon.
WriteAttribute("title", Tuple.Create(" title=\"", 3114), Tuple.Create("\"", 3153)
, Tuple.Create(Tuple.Create("", 3122), Tuple.Create<System.Object, System.Int32>(StopWatch.Stop, 3122), false)
);

// The stopwatch's edit/cancel menu starts with its toggle disabled, so those entries cannot be
// reached until script enables it. The links use javascript:void(0), so clicking does not
// navigate, and they carry only js- classes for script to hook.
WriteLiteral("><i class=\"fa fa-stop fa-fw\" style=\"color:red;\" aria-hidden=\"true\"></i></butto" +
"n>\r\n                <button type=\"button\" disabled class=\"btn btn-default dropdown-" +
"toggle js-stop-watch-dropdown\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-" +
"expanded=\"false\"><span class=\"caret\"></span></button>\r\n                <ul cl" +
"ass=\"dropdown-menu\">\r\n                    <li><a href=\"javascript:void(0);\" clas" +
"s=\"js-stop-watch-edit\"><i class=\"fas fa-edit fa-fw\"></i> ");


            
            #line 78 "Views\TrackTimeRecords\Index.cshtml"
                                                                                            // Edit entry reuses the shared Global resource text,
                                                                                            // as does the Cancel entry below.
                                                                                            Write(Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                    <li><a href=\"javascript:void(0);\" class=\"js-stop-w" +
"atch-cancel\"><i class=\"fas fa-times fa-fw\"></i> ");


            
            #line 79 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                       Write(Global.Cancel);

            
            #line default
            #line hidden
// Closes the stopwatch group and the right-floated toolbar block; the controls that follow sit on
// the left.
WriteLiteral("</a></li>\r\n                </ul>\r\n            </div>\r\n        </div>\r\n\r\n");


            
            #line 83 "Views\TrackTimeRecords\Index.cshtml"
        
        
            
            #line default
            #line hidden
// Add button calls the global newTrackTimeRecord() function in the browser, so that function name
// is part of the contract with the page script. Its caption reuses a Tasks resource.
WriteLiteral("        <button type=\"button\" class=\"btn btn-default\" onclick=\"newTrackTimeRecor" +
"d()\"><i class=\"fa fa-plus\" aria-hidden=\"true\"></i> ");


            
            #line 84 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                    Write(Tasks.Index.New);

            
            #line default
            #line hidden
// Delete and the bulk-actions toggle share the js-global-action-grid-buttons class and both start
// disabled, so nothing can act on grid rows until script enables them. Delete also has
// js-global-action-delete and no inline handler.
WriteLiteral("</button>\r\n        <button disabled type=\"button\" class=\"btn btn-default js-gl" +
"obal-action-grid-buttons js-global-action-delete\"><i class=\"fa fa-trash-o\" style" +
"=\"color: red;\"></i> ");


            
            #line 86 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                                                                                                        Write(Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <div class=\"btn-group\">\r\n            <button type=\"button\" d" +
"isabled class=\"btn btn-default dropdown-toggle js-global-action-grid-buttons\" d" +
"ata-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\">\r\n            " +
"    ");


            
            #line 90 "Views\TrackTimeRecords\Index.cshtml"
               // Bulk-actions toggle caption, followed by a caret; the menu opens only after the
               // disabled attribute is removed.
               Write(TrackTimeRecords.Index.BulkActions);

            
            #line default
            #line hidden
// Bulk-action menu: each entry calls a JavaScript opener named after the field it sets, and hidden
// dialog bodies with matching names are rendered further down. The entry captions reuse the same
// resource labels as the filter fields and dialogs.
WriteLiteral(" <span class=\"caret\"></span>\r\n            </button>\r\n            <ul cl" +
"ass=\"dropdown-menu\">\r\n                <li class=\"dropdown-header\">");


            
            #line 93 "Views\TrackTimeRecords\Index.cshtml"
                                       // Non-clickable dropdown header grouping the set-field
                                       // entries below it.
                                       Write(TrackTimeRecords.Index.Set);

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                <li><a href=\"javascript:openDialogSetGroup()\">");


            
            #line 94 "Views\TrackTimeRecords\Index.cshtml"
                                        Write(TrackTimeRecords.Index.Project);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                <li><a href=\"javascript:openDialogSetInvoice()\">");


            
            #line 95 "Views\TrackTimeRecords\Index.cshtml"
                                          Write(TrackTimeRecords.Index.Invoicing);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                <li><a href=\"javascript:openDialogSetOperator()\">");


            
            #line 96 "Views\TrackTimeRecords\Index.cshtml"
                                           Write(TrackTimeRecords.Index.Operator);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                <li><a href=\"javascript:openDialogSetCustomer()\">");


            
            #line 97 "Views\TrackTimeRecords\Index.cshtml"
                                           Write(TrackTimeRecords.Index.Company);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                <li><a href=\"javascript:openDialogSetApproval()\">");


            
            #line 98 "Views\TrackTimeRecords\Index.cshtml"
                                            Write(TrackTimeRecords.Index.Approval);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                <li><a href=\"javascript:openDialogSetActivity()\">");


            
            #line 99 "Views\TrackTimeRecords\Index.cshtml"
                                            Write(TrackTimeRecords.Index.Activity);

            
            #line default
            #line hidden
// Closes the bulk menu. Summation opens through showSummation(), and the only server output for it
// is the empty dialog-summation div further down, so its contents can only come from the browser.
WriteLiteral("</a></li>\r\n            </ul>\r\n        </div>\r\n        <button type=\"button\" cl" +
"ass=\"btn btn-default\" onclick=\"showSummation()\"><i class=\"fa fa-calculator\" aria" +
"-hidden=\"true\"></i> ");


            
            #line 102 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                                           Write(TrackTimeRecords.Index.Summation);

            
            #line default
            #line hidden
// PDF menu with one entry, exportSummationToPdf(), labelled with the Activities resource; there is
// no PDF export of the plain record list.
WriteLiteral("</button>\r\n        <div class=\"btn-group\">\r\n            <button type=\"button\" c" +
"lass=\"btn btn-default dropdown-toggle\" data-toggle=\"dropdown\" aria-haspopup=\"tr" +
"ue\" aria-expanded=\"false\">\r\n                <i class=\"fa fa-file-pdf-o\" aria-hi" +
"dden=\"true\"></i> ");


            
            #line 105 "Views\TrackTimeRecords\Index.cshtml"
                                              Write(TrackTimeRecords.Index.Pdf);

            
            #line default
            #line hidden
WriteLiteral(" <span class=\"caret\"></span>\r\n            </button>\r\n            <ul class=\"" +
"dropdown-menu\">\r\n                <li><a href=\"javascript:exportSummationToPdf()" +
"\">");


            
            #line 108 "Views\TrackTimeRecords\Index.cshtml"
                                                                 Write(TrackTimeRecords.Index.Activities);

            
            #line default
            #line hidden
// CSV menu offers two exports: exportToCsv() for the records and exportSummationToCsv() for the
// activity summation.
WriteLiteral("</a></li>\r\n            </ul>\r\n        </div>\r\n        <div class=\"btn-group\">\r" +
"\n            <button type=\"button\" class=\"btn btn-default dropdown-toggle\" data-" +
"toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\">\r\n                <" +
"i class=\"fa fa-table\" aria-hidden=\"true\"></i> ");


            
            #line 111 "Views\TrackTimeRecords\Index.cshtml"
                                             Write(TrackTimeRecords.Index.Csv);

            
            #line default
            #line hidden
WriteLiteral(" <span class=\"caret\"></span>\r\n            </button>\r\n            <ul cla" +
"ss=\"dropdown-menu\">\r\n                <li><a href=\"javascript:exportToCsv()\">");


            
            #line 114 "Views\TrackTimeRecords\Index.cshtml"
                                                 Write(TrackTimeRecords.Index.TimeRecords);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                <li><a href=\"javascript:exportSummationToCsv()\">");


            
            #line 115 "Views\TrackTimeRecords\Index.cshtml"
                                                    Write(TrackTimeRecords.Index.Activities);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n            </ul>\r\n        </div>\r\n\r\n");


            
            #line 118 "Views\TrackTimeRecords\Index.cshtml"
        

            
            #line default
            #line hidden
            
            #line 118 "Views\TrackTimeRecords\Index.cshtml"
         // Print buttons appear only when at least one schema exists. TrackTimeRecordsPrintSchemas
         // only gates the block; the buttons come from DefaultTrackTimeRecordPrintSchema and
         // NoDefaultTrackTimeRecordPrintSchema. For example, a non-empty schema list with no
         // default and an empty NoDefault list yields a dropdown with no entries.
         if (Model.TrackTimeRecordsPrintSchemas.Any())
        {
            

            
            #line default
            #line hidden
            
            #line 120 "Views\TrackTimeRecords\Index.cshtml"
             // With a default schema, the main button prints it directly and the other schemas go
             // into a caret menu beside it. Without one, the else branch shows a plain dropdown
             // listing the other schemas.
             if (Model.DefaultTrackTimeRecordPrintSchema != null)
            {

            
            #line default
            #line hidden
WriteLiteral("                <div class=\"btn-group\">\r\n                    <a class=\"btn btn" +
"-default\" href=\"");


            
            #line 122 "Views\TrackTimeRecords\Index.cshtml"
                                 // Builds the href from the schema Id, so Id 7 gives
                                 // javascript:print(7). Write HTML-encodes its text, which leaves
                                 // digits and this call unchanged. The Name written next is
                                 // encoded too, so characters such as < in a schema name show as
                                 // text.
                                 Write(string.Format("javascript:print({0})", Model.DefaultTrackTimeRecordPrintSchema.Id));

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fas fa-print fa-fw\"></i> ");


            
            #line 122 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                                                                 Write(Model.DefaultTrackTimeRecordPrintSchema.Name);

            
            #line default
            #line hidden
// Closes the default-schema link; the caret toggle and menu, if any, follow inside the same button
// group.
WriteLiteral("</a>\r\n");


            
            #line 123 "Views\TrackTimeRecords\Index.cshtml"
                    

            
            #line default
            #line hidden
            
            #line 123 "Views\TrackTimeRecords\Index.cshtml"
                     // The caret toggle and menu are emitted only if there are other schemas; with
                     // just the default, the group holds a single link button.
                     if (Model.NoDefaultTrackTimeRecordPrintSchema.Any())
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <button type=\"button\" class=\"btn btn-default dropdown-" +
"toggle\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\">\r\n   " +
"                         <span class=\"caret\"></span>\r\n                        " +
"</button>\r\n");


WriteLiteral("                        <ul class=\"dropdown-menu\">\r\n");


            
            #line 131 "Views\TrackTimeRecords\Index.cshtml"
                             // One menu item per non-default schema, each calling print with that
                             // schema's Id.
                             foreach (var r in Model.NoDefaultTrackTimeRecordPrintSchema)
                            {
                                

WriteLiteral("                                <li>\r\n                                    " +
"<a href=\"");


            
            #line 133 "Views\TrackTimeRecords\Index.cshtml"
                                         Write(string.Format("javascript:print({0})", r.Id));

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fas fa-print fa-fw\"></i> ");


            
            #line 133 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                        Write(r.Name);

            
            #line default
            #line hidden
// Closes one schema item; the loop emits one such item per entry.
WriteLiteral("</a>\r\n                                </li>\r\n");


            
            #line 135 "Views\TrackTimeRecords\Index.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                        </ul>\r\n");


            
            #line 137 "Views\TrackTimeRecords\Index.cshtml"
                    }

            
            #line default
            #line hidden
// Closes the button group opened for the default-schema case.
WriteLiteral("                </div>\r\n");


            
            #line 139 "Views\TrackTimeRecords\Index.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
// Fallback used when no schema is marked default. Its caption is a fixed literal and not a
// resource property, unlike the other print labels.
WriteLiteral("                <div class=\"btn-group\">\r\n                    <button type=" +
"\"button\" class=\"btn btn-default dropdown-toggle\" data-toggle=\"dropdown\" aria-" +
"haspopup=\"true\" aria-expanded=\"false\">\r\n                        <i class=\"fas " +
"fa-print fa-fw\"></i> Tiskové šablony\r\n                        <span class=\"caret" +
"\"></span>\r\n                    </button>\r\n                    <ul class=\"dropdo" +
"wn-menu\">\r\n");


            
            #line 148 "Views\TrackTimeRecords\Index.cshtml"
                         // Only NoDefaultTrackTimeRecordPrintSchema is read here. A schema that
                         // appears only in TrackTimeRecordsPrintSchemas gets no menu item in this
                         // branch.
                         foreach (var t in Model.NoDefaultTrackTimeRecordPrintSchema)
                        {

WriteLiteral("                            <li>\r\n                                <a href=\"" +
"");


            
            #line 150 "Views\TrackTimeRecords\Index.cshtml"
                                     // Same href pattern as above: Id 3 gives javascript:print(3).
                                     Write(string.Format("javascript:print({0})", t.Id));

            
            #line default
            #line hidden
WriteLiteral("\"><i class=\"fas fa-print fa-fw\"></i> ");


            
            #line 150 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                    Write(t.Name);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                            </li>\r\n");


            
            #line 152 "Views\TrackTimeRecords\Index.cshtml"
                        }

            
            #line default
            #line hidden
// Closes the fallback dropdown; the braces that follow end both print conditions.
WriteLiteral("                    </ul>\r\n                </div>\r\n");


            
            #line 155 "Views\TrackTimeRecords\Index.cshtml"
            }
                
        }

            
            #line default
            #line hidden
// Filter toggle with the showFilter class and no inline handler, so any opening behaviour must be
// attached to that class. data-toggle=tooltip marks it for Bootstrap tooltips, and the title gives
// the tooltip text.
WriteLiteral("\r\n        <button type=\"button\" class=\"btn btn-default showFilter right " +
"margin-right\" data-toggle=\"tooltip\"");


WriteAttribute("title", Tuple.Create(" title=\"", 9029), Tuple.Create("\"", 9084)
            
            #line 157 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 9037), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.ShowHide, 9037), false)
);

// Grouping selector: the option values CustomerName, TicketRef, AssignedToUserFullName,
// DateOfImplementation and Group are what the select reports as its value, and only the visible
// labels are localized. The leading empty option allows no selection, and min-width keeps the
// empty control readable.
WriteLiteral(">\r\n            <i class=\"fa fa-filter\" aria-hidden=\"true\"></i>\r\n        </button" +
">\r\n        <div class=\"right margin-right\">\r\n            <select id=\"GroupBy\" style=" +
"\"min-width:200px;\">\r\n                <option value=\"\"></option>\r\n                " +
"<optgroup");


// The optgroup label comes from the GroupBy resource and heads all grouping choices.
WriteAttribute("label", Tuple.Create(" label=\"", 9339), Tuple.Create("\"", 9393)
            
            #line 161 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 9347), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.GroupBy, 9347), false)
);

WriteLiteral(">\r\n                    <option value=\"CustomerName\">");


            
            #line 162 "Views\TrackTimeRecords\Index.cshtml"
                                                     Write(TrackTimeRecords.Index.Company);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                    <option value=\"TicketRef\">");


            
            #line 163 "Views\TrackTimeRecords\Index.cshtml"
                                                   Write(TrackTimeRecords.Index.TicketId);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                    <option value=\"AssignedToUserFullName\">");


            
            #line 164 "Views\TrackTimeRecords\Index.cshtml"
                                                                     Write(TrackTimeRecords.Index.Operator);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                    <option value=\"DateOfImplementation\">");


            
            #line 165 "Views\TrackTimeRecords\Index.cshtml"
                                                                   Write(TrackTimeRecords.Index.Date);

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n                    <option value=\"Group\">");


            
            #line 166 "Views\TrackTimeRecords\Index.cshtml"
                                     Write(TrackTimeRecords.Index.Project);

            
            #line default
            #line hidden
// Closes the toolbar. The filter panel starts with the hidden class, and its fields are read in
// the browser, since neither button at its end submits the form.
WriteLiteral("</option>\r\n                </optgroup>\r\n            </select>\r\n        </div>" +
"\r\n    </div>\r\n    <div class=\"form-border margin-bottom hidden\" id=\"TrackTime" +
"RecordsFilter\">\r\n        <div class=\"form-group\">\r\n            <label for=\"\" cla" +
"ss=\"col-md-2 control-label\">");


            
            #line 172 "Views\TrackTimeRecords\Index.cshtml"
                                                    // Label for the timespan filter; the label's for
                                                    // attribute is empty, so clicking the label does not
                                                    // focus the input.
                                                    Write(TrackTimeRecords.Index.Timespan);

            
            #line default
            #line hidden
// The timespan input has autocomplete=off, so the browser's own suggestion list does not cover the
// date-range picker on this field.
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n                <input type=\"tex" +
"t\" name=\"FilterTimespan\" autocomplete=\"off\" id=\"FilterTimespan\"");


// Prefills the timespan filter from Model.Timespan; the value is written as an attribute with HTML
// encoding.
WriteAttribute("value", Tuple.Create(" value=\"", 10374), Tuple.Create("\"", 10397)
            
            #line 174 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 10382), Tuple.Create<System.Object, System.Int32>(Model.Timespan, 10382), false)
);

            
            #line default
            #line hidden
WriteLiteral(" class=\"form-control\" />\r\n            </div>\r\n        </div>\r\n        <di" +
"v class=\"form-group\">\r\n            <label for=\"\" class=\"col-md-2 control-label" +
"\">");


            
            #line 177 "Views\TrackTimeRecords\Index.cshtml"
                               Write(TrackTimeRecords.Index.Operator);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 179 "Views\TrackTimeRecords\Index.cshtml"
           // Operator filter bound to UserProviderKeys with choices from Model.Users. The lambda
           // sets the name and selected value from the model, and the anonymous object overrides
           // the id to FilterUserProviderKey, which is the id script must use.
           Write(Html.DropDownListFor(m => m.UserProviderKeys, Model.Users, new { id = "FilterUserProviderKey" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n     " +
"       <label for=\"\" class=\"col-md-2 control-label\">");


            
            #line 183 "Views\TrackTimeRecords\Index.cshtml"
                               Write(TrackTimeRecords.Index.Company);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 185 "Views\TrackTimeRecords\Index.cshtml"
           // Customer filter built with CustomersAjaxSelect2, seeded with Model.Customers and
           // given the id FilterCustomerId.
           Write(Html.CustomersAjaxSelect2("FilterCustomerId", Model.Customers, new { id = "FilterCustomerId" })); 

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n     " +
"       <label for=\"\" class=\"col-md-2 control-label\">");


            
            #line 189 "Views\TrackTimeRecords\Index.cshtml"
                               Write(TrackTimeRecords.Index.Activity);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 191 "Views\TrackTimeRecords\Index.cshtml"
           // Activity filter built from ActivitiesForFilter. Its element id, FilterActivityId, is
           // what separates it from the activity field in the bulk-edit dialog rendered later; the
           // Global.Search text is passed as one of the helper's arguments.
           Write(Html.DropDownWithFontAwesomeIconHtml("fas fa-briefcase", "DialogSetActivityActivity", Model.ActivitiesForFilter, new { id = "FilterActivityId", @class = "form-control" }, true, Global.Search, "100%", true));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n     " +
"       <label for=\"\" class=\"col-md-2 control-label\">");


            
            #line 195 "Views\TrackTimeRecords\Index.cshtml"
                               Write(TrackTimeRecords.Index.Ticket);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 197 "Views\TrackTimeRecords\Index.cshtml"
           // Ticket filter from Model.Tickets under the id FilterTicketId.
           Write(Html.DropDownTicket("FilterTicketId", Model.Tickets, new { id = "FilterTicketId" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n     " +
"       <label for=\"\" class=\"col-md-2 control-label\">");


            
            #line 201 "Views\TrackTimeRecords\Index.cshtml"
                               Write(TrackTimeRecords.Index.Invoicing);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 203 "Views\TrackTimeRecords\Index.cshtml"
           // ListBoxFor renders a multi-select, so several invoice states can be picked at once,
           // with initial selections taken from Model.Invoices. data_placeholder becomes a
           // data-placeholder attribute because MVC turns underscores in anonymous attribute names
           // into hyphens.
           Write(Html.ListBoxFor(m => m.Invoices, Model.InvoiceStates, new { id = "FilterInvoice", @class = "searchableAllowClear100", data_placeholder = Global.Search }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n     " +
"       <label for=\"\" class=\"col-md-2 control-label\">");


            
            #line 207 "Views\TrackTimeRecords\Index.cshtml"
                               Write(TrackTimeRecords.Index.InvoiceSeason);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n                <input type=\"tex" +
"t\" name=\"FilterInvoiceTimespan\" id=\"FilterInvoiceTimespan\"");


// Second date-range input for the invoicing period, prefilled from Model.InvoiceTimespan. Unlike
// FilterTimespan, it leaves browser autocomplete on.
WriteAttribute("value", Tuple.Create(" value=\"", 12601), Tuple.Create("\"", 12631)
            
            #line 209 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 12609), Tuple.Create<System.Object, System.Int32>(Model.InvoiceTimespan, 12609), false)
);

WriteLiteral(" class=\"form-control\" />\r\n            </div>\r\n        </div>\r\n        <div cl" +
"ass=\"form-group\">\r\n            <label for=\"\" class=\"col-md-2 control-label\">");


            
            #line 212 "Views\TrackTimeRecords\Index.cshtml"
                                                    Write(TrackTimeRecords.Index.Approval);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 214 "Views\TrackTimeRecords\Index.cshtml"
           // Single-choice approval filter bound to Model.Approved with options from
           // ApprovalTypes, using the same searchable class and placeholder as the invoice filter.
           Write(Html.DropDownListFor(m => m.Approved, Model.ApprovalTypes, new { id = "FilterApproved", @class = "searchableAllowClear100", data_placeholder = Global.Search }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n     " +
"       <div class=\"col-md-offset-2 col-md-10\">\r\n                <button type=" +
"\"button\" class=\"btn btn-default\" onclick=\"filterJqGrid()\">");


            
            #line 217 "Views\TrackTimeRecords\Index.cshtml"
                                                                     // Show calls filterJqGrid() in the browser, and its
                                                                     // caption reuses an Events resource. The cancel
                                                                     // button next to it has only the closeFilter class,
                                                                     // so it does anything only through script bound to
                                                                     // that class.
                                                                     Write(Events.Index.Show);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default closeFil" +
"ter\">");


            
            #line 218 "Views\TrackTimeRecords\Index.cshtml"
                                             Write(Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n");


            
            #line 222 "Views\TrackTimeRecords\Index.cshtml"
     // Project selector appears only when Model.Groups has entries. The same Groups list also
     // feeds the set-project dialog below, which renders whether or not it is empty.
     if (Model.Groups.Any())
    {

            
            #line default
            #line hidden
// Inline float keeps the selector and its admin button together at the right of the form.
WriteLiteral("        <div style=\"float:right;\">\r\n");


WriteLiteral("            ");


            
            #line 225 "Views\TrackTimeRecords\Index.cshtml"
       // Project filter with the Projects resource passed as a display text. Its id and name are
       // both FilterGroupId, which script uses to read the chosen project.
       Write(Html.DropDownWithFontAwesomeIconHtml("fas fa-project-diagram", "FilterGroupId", Model.Groups, new { id = "FilterGroupId", style = "min-width:150px;" }, true, TrackTimeRecords.Index.Projects, null, false));

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 226 "Views\TrackTimeRecords\Index.cshtml"
            
            
            #line default
            #line hidden
            
            #line 226 "Views\TrackTimeRecords\Index.cshtml"
             // Administrators also get a button that calls redirectToTheGroup(); other users see
             // only the selector.
             if (user.IsAdministrator)
            {
            
            
            #line default
            #line hidden
WriteLiteral("                <button type=\"button\" class=\"btn btn-default\" style=\"width:39px;" +
"\" id=\"RedirectToTheGroup\" onclick=\"redirectToTheGroup()\"><i class=\"fas fa-projec" +
"t-diagram\" aria-hidden=\"true\"></i></button>\r\n");


            
            #line 228 "Views\TrackTimeRecords\Index.cshtml"
            }
            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n");


            
            #line 230 "Views\TrackTimeRecords\Index.cshtml"
    }

            
            #line default
            #line hidden
// The form ends here, so the tabs, grid, banners and dialogs below are outside it. The first tab,
// ShowMyTrackTimeRecords, is active on load, and its count badge, like the all-records one, starts
// as a dash that only script can replace.
WriteLiteral("</form>\r\n\r\n<div class=\"margin-bottom\">\r\n    <ul class=\"nav nav-tabs\" role=\"tabli" +
"st\">\r\n        <li class=\"active\" id=\"ShowMyTrackTimeRecords\"><a href=\"#tab_a\" rol" +
"e=\"tab\" data-toggle=\"tab\">");


            
            #line 235 "Views\TrackTimeRecords\Index.cshtml"
                                                 Write(TrackTimeRecords.Index.MyTimeRecords);

            
            #line default
            #line hidden
WriteLiteral(" <span id=\"MyTrackTimeRecordsCount\" class=\"badge badge-customer\"> - </span></" +
"a></li>\r\n        <li><a href=\"#tab_b\" role=\"tab\" data-toggle=\"tab\">");


            
            #line 236 "Views\TrackTimeRecords\Index.cshtml"
                                                // The second tab, for all records, has a count badge
                                                // with the id TotalTrackTimeRecordsCount.
                                                Write(TrackTimeRecords.Index.AllTimeRecords);

            
            #line default
            #line hidden
// Select-all banner, hidden at first. The span with js-total-number-of-track-time-records is
// empty, so the count must be filled in before the banner is useful.
WriteLiteral(" <span id=\"TotalTrackTimeRecordsCount\" class=\"badge badge-customer\"> - </span><" +
"/a></li>\r\n    </ul>\r\n</div>\r\n\r\n<div class=\"margin-bottom js-add-all-rows hidden" +
"\">\r\n    <a href=\"javascript:selectAll()\">");


            
            #line 240 "Views\TrackTimeRecords\Index.cshtml"
                                       Write(TrackTimeRecords.Index.SelectAllTimeRecords);

            
            #line default
            #line hidden
// Second banner, also hidden, for when all records are selected; it has its own total span with
// the same class, so script filling by class updates both.
WriteLiteral(" <span class=\"js-total-number-of-track-time-records\"></span>).</a>\r\n</div>\r\n<div" +
" class=\"margin-bottom js-remove-all-rows hidden\">\r\n");


WriteLiteral("    ");


            
            #line 242 "Views\TrackTimeRecords\Index.cshtml"
Write(TrackTimeRecords.Index.AllTimeRecordsAreSelected);

            
            #line default
            #line hidden
WriteLiteral(" (<strong>");


            
            #line 242 "Views\TrackTimeRecords\Index.cshtml"
                                                                              Write(TrackTimeRecords.Index.Totally);

            
            #line default
            #line hidden
WriteLiteral(" <span class=\"js-total-number-of-track-time-records\"></span></strong>).\r\n    <a " +
"href=\"javascript:removeAll()\">");


            
            #line 243 "Views\TrackTimeRecords\Index.cshtml"
                              // Cancel-selection link calls removeAll() in the browser.
                              Write(TrackTimeRecords.Index.CancelSelection);

            
            #line default
            #line hidden
// The server writes no rows here: the grid table and its pager are empty containers identified by
// id for the browser-side grid.
WriteLiteral("</a>\r\n</div>\r\n\r\n<table id=\"jqGridTrackTimeRecords\"></table>\r\n<div id=\"jqGridTra" +
"ckTimeRecordsPager\"></div>\r\n\r\n<div id=\"dialog-confirm-delete-track-time-record" +
"\"");


// Confirmation for deleting a single record, with title and text reused from the ticket view's
// resources; a separate dialog for deleting several records follows later.
WriteAttribute("title", Tuple.Create(" title=\"", 15380), Tuple.Create("\"", 15455)
, Tuple.Create(Tuple.Create("", 15388), Tuple.Create<System.Object, System.Int32>(Tickets._TicketView_TrackTime.DeleteTrackTimeRecord, 15388), false)
);

WriteLiteral(" class=\"hidden\">\r\n    <p><span class=\"ui-icon ui-icon-alert\" style=\"float:left; " +
"margin:0 7px 20px 0;\"></span>");


            
            #line 247 "Views\TrackTimeRecords\Index.cshtml"
                             Write(Tickets._TicketView_TrackTime.AreYouSureToDeleteTrackTimeRecord);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<div id=\"dialog-summation\" class=\"hidden\"");


// Each dialog body below is a div with the hidden class whose title attribute holds its heading.
// None contains action buttons in its markup.
WriteAttribute("title", Tuple.Create(" title=\"", 15701), Tuple.Create("\"", 15757)
            
            #line 250 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 15709), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.Summation, 15709), false)
);

WriteLiteral(">\r\n</div>\r\n\r\n<div id=\"dialog-set-group\" class=\"hidden\"");


// Set-project dialog; its form has no submit button and only holds the choice for script to read.
WriteAttribute("title", Tuple.Create(" title=\"", 15812), Tuple.Create("\"", 15869)
            
            #line 253 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 15820), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.SetProject, 15820), false)
);

WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n        <div class=\"form-group\">\r\n    " +
"        <label class=\"col-md-2 control-label\">");


            
            #line 256 "Views\TrackTimeRecords\Index.cshtml"
                                         Write(TrackTimeRecords.Index.Project);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 258 "Views\TrackTimeRecords\Index.cshtml"
           // Project choice for the bulk edit, built from Model.Groups with a None default option.
           // Unlike the filter selector it is rendered even if Groups is empty, in which case only
           // None is offered.
           Write(Html.DropDownWithFontAwesomeIconHtml("fas fa-project-diagram", "DialogSetGroupGroupId", Model.Groups, new { id = "DialogSetGroupGroupId" }, defaultOption: TrackTimeRecords.Index.None));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n<div id=\"dialog-" +
"set-invoice\" class=\"hidden\"");


WriteAttribute("title", Tuple.Create(" title=\"", 16396), Tuple.Create("\"", 16455)
            
            #line 263 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 16404), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.SetInvoicing, 16404), false)
);

WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n        <div class=\"form-group\">\r\n    " +
"        <label class=\"col-md-2 control-label\">");


            
            #line 266 "Views\TrackTimeRecords\Index.cshtml"
                                         Write(TrackTimeRecords.Index.Invoicing);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 268 "Views\TrackTimeRecords\Index.cshtml"
           // Invoice states for the bulk edit come from InvoiceStatesForBulkAction, a list
           // separate from the filter's InvoiceStates.
           Write(Html.DropDownList("DialogSetInvoiceInvoiceState", Model.InvoiceStatesForBulkAction, new { id = "DialogSetInvoiceInvoiceState", @class = "select2-100" }));

            
            #line default
            #line hidden
// The date and document rows share js-dialog-set-invoice-columns, so script can show or hide both
// together, for example depending on the chosen state.
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group js-dialog" +
"-set-invoice-columns\">\r\n            <label class=\"col-md-2 control-label\">");


            
            #line 272 "Views\TrackTimeRecords\Index.cshtml"
                                              Write(TrackTimeRecords.Index.Date);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 274 "Views\TrackTimeRecords\Index.cshtml"
           // The value argument is null, so MVC falls back to any ModelState or ViewData entry
           // named DialogSetInvoiceInvoiceDate. Any value found is formatted with {0:d}, the
           // current culture's short date pattern; the datepicker class marks the box for a
           // picker.
           Write(Html.TextBox("DialogSetInvoiceInvoiceDate", null, "{0:d}", new { id = "DialogSetInvoiceInvoiceDate", @class = "datepicker form-control", placeholder = TrackTimeRecords.Index.Date }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group js-dialog" +
"-set-invoice-columns\">\r\n            <label class=\"col-md-2 control-label\">");


            
            #line 278 "Views\TrackTimeRecords\Index.cshtml"
                                              Write(TrackTimeRecords._TrackTimeRecordDialog.Document);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 280 "Views\TrackTimeRecords\Index.cshtml"
           // The document number is limited to 50 characters in the browser through the maxlength
           // attribute.
           Write(Html.TextBox("DialogSetInvoiceInvoiceNumber", null, new { id = "DialogSetInvoiceInvoiceNumber", @class = "form-control", maxlength = 50, placeholder = TrackTimeRecords._TrackTimeRecordDialog.Document }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n<div id=\"dialog-s" +
"et-operator\" class=\"hidden\"");


WriteAttribute("title", Tuple.Create(" title=\"", 17895), Tuple.Create("\"", 17953)
            
            #line 285 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 17903), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.SetOperator, 17903), false)
);

WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n        <div class=\"form-group\">\r\n    " +
"        <label class=\"col-md-2 control-label\">");


            
            #line 288 "Views\TrackTimeRecords\Index.cshtml"
                                         Write(TrackTimeRecords.Index.Operator);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 290 "Views\TrackTimeRecords\Index.cshtml"
           // The operator list starts as an empty List<SelectListItem>, so its choices must be
           // loaded in the browser. The error div that follows holds the OperatorIsRequired text
           // and starts hidden.
           Write(Html.DropDownList("DialogSetOperatorOperator", new List<SelectListItem>(), new { id = "DialogSetOperatorOperator"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div class=\"valid-error hidden js-dialog-set-operator-operator-" +
"error\" style=\"max-width: 320px;\">\r\n");


WriteLiteral("                    ");


            
            #line 292 "Views\TrackTimeRecords\Index.cshtml"
               Write(TrackTimeRecords.Index.OperatorIsRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </form>" +
"\r\n</div>\r\n<div id=\"dialog-set-customer\" class=\"hidden\"");


WriteAttribute("title", Tuple.Create(" title=\"", 18624), Tuple.Create("\"", 18681)
            
            #line 297 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 18632), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.SetCompany, 18632), false)
);

WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n        <div class=\"form-group\">\r\n    " +
"        <label class=\"col-md-2 control-label\">");


            
            #line 300 "Views\TrackTimeRecords\Index.cshtml"
                                         Write(TrackTimeRecords.Index.Company);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 302 "Views\TrackTimeRecords\Index.cshtml"
           // The customer picker for the bulk edit also starts with an empty list, unlike the
           // filter version seeded from Model.Customers.
           Write(Html.CustomersAjaxSelect2("DialogSetCustomerCustomer", new List<CustomersAjaxSelect2SelectListItem>(), new { id = "DialogSetCustomerCustomer" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n<div id=\"dialog-" +
"set-approval\" class=\"hidden\"");


WriteAttribute("title", Tuple.Create(" title=\"", 19162), Tuple.Create("\"", 19220)
            
            #line 306 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 19170), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.SetApproval, 19170), false)
);

WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n        <div class=\"form-group\">\r\n    " +
"        <div class=\"col-md-10 col-md-offset-2\">\r\n");


WriteLiteral("                ");


            
            #line 309 "Views\TrackTimeRecords\Index.cshtml"
           // Html.CheckBox also writes a hidden input with the same name and the value false, so a
           // form read sees a value even when the box is unchecked. data_on and data_off become
           // data-on and data-off and hold icon markup plus the Approved and NotApproved labels.
           Write(Html.CheckBox("DialogSetApprovalApproval", new { id = "DialogSetApprovalApproval", style = "150", data_success = "success", data_on = "<i class='fa fa-thumbs-o-up'></i> " + TrackTimeRecords.Index.Approved, data_off = "<i class='fa fa-thumbs-o-down'></i> " + TrackTimeRecords.Index.NotApproved }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n<div id=\"dialog-" +
"set-activity\" class=\"hidden\"");


WriteAttribute("title", Tuple.Create(" title=\"", 19797), Tuple.Create("\"", 19855)
            
            #line 313 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 19805), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.SetActivity, 19805), false)
);

WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n        <div class=\"form-group\">\r\n    " +
"        <label class=\"col-md-2 control-label\">");


            
            #line 316 "Views\TrackTimeRecords\Index.cshtml"
                                         Write(TrackTimeRecords.Index.Activity);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div class=\"col-md-10\">\r\n");


WriteLiteral("                ");


            
            #line 318 "Views\TrackTimeRecords\Index.cshtml"
           // Activity choice for the bulk edit from Model.Activities, with search off. The default
           // prompt, a fixed literal, is disabled, so it can be shown but never picked as a value.
           // The error div after it holds the ActivityIsRequired text.
           Write(Html.DropDownWithFontAwesomeIconHtml("fas fa-briefcase", "DialogSetActivityActivity", Model.Activities, new { id = "DialogSetActivityActivity" }, enableSearch: false, defaultOption: "Vyberte prosím činnost", defaultOptionDisabled: true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div class=\"valid-error hidden js-dialog-set-activity-activity-" +
"error\" style=\"max-width: 320px;\">\r\n");


WriteLiteral("                    ");


            
            #line 320 "Views\TrackTimeRecords\Index.cshtml"
               Write(TrackTimeRecords.Index.ActivityIsRequired);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </form" +
">\r\n</div>\r\n<div id=\"dialog-confirm-delete-track-time-records\" class=\"hidden\"");


// Confirmation for deleting several records, separate from the single-record dialog above.
WriteAttribute("title", Tuple.Create(" title=\"", 20609), Tuple.Create("\"", 20673)
            
            #line 324 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 20617), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.DeleteTimeRecords, 20617), false)
);

WriteLiteral(">\r\n    <p><span class=\"ui-icon ui-icon-alert\" style=\"float:left; margin:0 7px 20p" +
"x 0;\"></span>");


            
            #line 325 "Views\TrackTimeRecords\Index.cshtml"
                             Write(TrackTimeRecords.Index.DoYouReallyWantToDeleteTimeRecords);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n<div id=\"dialog-confirm-can-change-activity-type\" class=\"hidden" +
"\"");


// Warning dialog whose title and text come from the ItIsNotPossibleToTransferActivities and
// TheseStatementsAreADifferentTypeOfActivity resources; it has text only, no inputs.
WriteAttribute("title", Tuple.Create(" title=\"", 20919), Tuple.Create("\"", 21001)
            
            #line 327 "Views\TrackTimeRecords\Index.cshtml"
, Tuple.Create(Tuple.Create("", 20927), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords.Index.ItIsNotPossibleToTransferActivities, 20927), false)
);

WriteLiteral(">\r\n    <p><span class=\"ui-icon ui-icon-alert\" style=\"float:left; margin:0 7px 20p" +
"x 0;\"></span>");


            
            #line 328 "Views\TrackTimeRecords\Index.cshtml"
                             Write(TrackTimeRecords.Index.TheseStatementsAreADifferentTypeOfActivity);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<div");


// The split dialog is hidden with inline display:none instead of the hidden class the other
// dialogs use, and script must find it by the js-split-timespan-dialog class, since it has no id.
WriteLiteral(" style=\"display:none\"");


WriteLiteral(" class=\"js-split-timespan-dialog\"");


// The title attribute uses single quotes, so a double quote in the resource text does not end it,
// and the encoding applied to the value covers a single quote.
WriteAttribute("title", Tuple.Create(" title=\'", 21251), Tuple.Create("\'", 21333)
, Tuple.Create(Tuple.Create("", 21259), Tuple.Create<System.Object, System.Int32>(TrackTimeRecords._TrackTimeRecordDialog.PartitionTimeEntry, 21259), false)
);

WriteLiteral(">");


            
            #line 330 "Views\TrackTimeRecords\Index.cshtml"
                                                                                                                                                                     Write(TrackTimeRecords._TrackTimeRecordDialog.PartitionTimeEntryDescrpition);

            
            #line default
            #line hidden
// ActivityTypeGeneral and ActivityTypeTime are declared with var at script top level, so they
// become page-wide globals that the loaded scripts can compare activity types against.
WriteLiteral("</div>\r\n\r\n<script>\r\n    var ActivityTypeGeneral = 2;\r\n    var ActivityTypeTime = " +
"1;\r\n\r\n    $(document).ready(function () {\r\n");


            
            #line 336 "Views\TrackTimeRecords\Index.cshtml"
         // Only when the model carries a record id is an edit dialog opened on page load; with
         // null, the ready handler is emitted empty.
         if (Model.TrackTimeRecordId != null)
        {
            

WriteLiteral("            ");


WriteLiteral("\r\n                OpenEditTrackTimeRecordDialog(\"#dialog-track-time-record\", \"#trackTimeRecordSaveButton\", ");


// Writes the number straight into JavaScript. For example, id 42 produces
// OpenEditTrackTimeRecordDialog("#dialog-track-time-record", "#trackTimeRecordSaveButton", 42, 1,
// false); inside the ready callback. .Value is reached only after the null check above, so it
// cannot throw here.
Write(Model.TrackTimeRecordId.Value);

WriteLiteral(", 1, false);\r\n            ");


WriteLiteral("\r\n");


            
            #line 339 "Views\TrackTimeRecords\Index.cshtml"
        }

            
            #line default
            #line hidden
// Closes the ready callback and the script element; this is the last output of the page.
WriteLiteral("    });\r\n</script>\r\n\r\n");
        }
    }
}
#pragma warning restore 1591
