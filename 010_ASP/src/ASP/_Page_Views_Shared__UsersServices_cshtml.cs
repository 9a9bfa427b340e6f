/*
 * Renders a table of users against services. For each user and service pair it shows who may
 * submit tickets and which operator roles the user holds for incidents, service requests, problems
 * and changes. Execute writes everything top to bottom from the UsersServicesModel: a truncation
 * warning, an Ajax filter form with hidden state fields, a collapsible legend, a two-row header,
 * one body row per entry in Model.Rows, a record count and a script that wires up the filter
 * controls. The body loop calls HowManySameUserRows to merge the user and role cells over
 * consecutive rows of one user. Which columns appear depends on the flags HideUser, HideService,
 * ShowOperatorStuff and FilterServiceId, and on the ticket types enabled in
 * RequestorConfig.loadedConfig; the header and the body test these flags the same way so that
 * cells line up.
 */
namespace ASP
{
    using RequestorWebMVC;
#line 1 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System;

#line default
#line hidden

#line 2 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 3 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 4 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 5 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 6 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Dynamic;

#line default
#line hidden

#line 7 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 8 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.IO;

#line default
#line hidden

#line 9 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Linq;

#line default
#line hidden

#line 11 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 12 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Net.Http;

#line default
#line hidden

#line 13 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Net.Http.Headers;

#line default
#line hidden

#line 14 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Runtime.CompilerServices;

#line default
#line hidden

#line 15 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Security.Principal;

#line default
#line hidden

#line 16 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Security.Claims;

#line default
#line hidden

#line 17 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 18 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web;

#line default
#line hidden

#line 19 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.Mvc;

#line default
#line hidden

#line 20 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.Mvc.Ajax;

#line default
#line hidden

#line 21 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.Mvc.Async;

#line default
#line hidden

#line 22 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.Mvc.Html;

#line default
#line hidden

#line 23 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 24 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.Routing;

#line default
#line hidden

#line 25 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.Security;

#line default
#line hidden

#line 26 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.SessionState;

#line default
#line hidden

#line 27 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.UI;

#line default
#line hidden

#line 28 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.UI.HtmlControls;

#line default
#line hidden

#line 29 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.UI.WebControls;

#line default
#line hidden

#line 30 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.WebPages;

#line default
#line hidden

#line 31 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.WebPages.Html;

#line default
#line hidden

#line 32 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 33 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 34 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Xml.XPath;

#line default
#line hidden

#line 35 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using Requestor.Application.Core.Config;

#line default
#line hidden

#line 36 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using Requestor.Application.Interfaces;

#line default
#line hidden

#line 37 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using Requestor.Domain.Model.Entities;

#line default
#line hidden

#line 38 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using MvcSiteMapProvider.Web.Html.Models;

#line default
#line hidden

#line 39 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using System.Web.UI.WebControls;

#line default
#line hidden

#line 40 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using GlobalResources;

#line default
#line hidden

#line 41 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using LocalResources = LocalResources.Services._UsersServices;

#line default
#line hidden

#line 42 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using LocalResources.Services;

#line default
#line hidden

#line 43 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using Requestor.Application.Core.Localization;

#line default
#line hidden

#line 44 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using Requestor.Application.Core.Config;

#line default
#line hidden

#line 45 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using Requestor.Application.Core.Roles;

#line default
#line hidden

#line 46 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using Requestor.Domain.Model.Enumerations;

#line default
#line hidden

#line 47 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"

#line default
#line hidden

#line 48 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using RequestorWebMVC.Areas.Admin.Models;

#line default
#line hidden

#line 49 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
using RequestorWebMVC.Models.Extensions;

#line default
#line hidden

    
    /// <summary>
    /// MVC view page whose Model is a UsersServicesModel. Model.Rows holds the rows drawn in the
    /// table, and Model.Count is compared with Rows.Count to tell whether the list was cut short.
    /// Any change to which cells a body row emits must be mirrored in the two header rows, with
    /// matching rowspan and colspan, or every column to the right shifts.
    /// </summary>
    public class _Page_Views_Shared__UsersServices_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.UsersServicesModel>
    {

        /// <summary>
        /// Counts how many consecutive rows, starting at index, share the UserProviderKey of the
        /// row at index. The body uses this as the rowspan of the merged user and role cells. Only
        /// adjacent rows are compared, so the result covers one unbroken run. If the same user
        /// shows up again after another user's rows, that later run is counted and merged
        /// separately. The caller only asks at the first row of a run, so the count always starts
        /// at the run's beginning.
        /// </summary>
        public int HowManySameUserRows(int index)
        {
            // Starts at 1 because the row at index always belongs to its own run. A user with a
            // single row therefore gets 1, and the caller then writes no rowspan attribute at all.
            int count = 1;
            // The bound is Count - 1 so that Rows[i + 1] is always a valid index. When index is
            // the last row, the loop body never runs and the method returns 1. Worked example with
            // keys A, A, A, B and index 0: i=0 compares A with A (count 2), i=1 compares A with A
            // (count 3), i=2 compares A with B and stops, so the result is 3.
            for (int i = index; i < Model.Rows.Count - 1; i++)
            {
                // The first neighbour with a different key ends the run. Nothing past that point
                // is looked at, even if the same key appears again later in the list.
                if (Model.Rows[i].UserProviderKey != Model.Rows[i + 1].UserProviderKey)
                {
                    break;
                }
                // Each matching neighbour adds one row to the span. With keys A, B, B and index 1:
                // i=1 compares B with B and count becomes 2, then the loop ends because i=2 is not
                // less than Count - 1 = 2.
                count++;
            }
            return count;
        }

        /// <summary>
        /// Takes no arguments. Model, Html, Ajax and the output writer are set on the page by the
        /// MVC base class before Execute is called.
        /// </summary>
        public _Page_Views_Shared__UsersServices_cshtml()
        {
        }
        
        /// <summary>
        /// Exposes the current HTTP application as the global_asax type so page code can reach its
        /// members without casting. The cast is a direct cast, so it throws InvalidCastException if
        /// the running application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole markup in document order. WriteLiteral emits fixed text unchanged.
        /// Write HTML-encodes plain strings but passes helper output such as ActionLink, HiddenFor
        /// and Html.Raw through as markup. Branches below only add or leave out cells; they never
        /// reorder them, so the column order is fixed by the order of these blocks.
        /// </summary>
        public override void Execute()
        {
// divUsersServices is the UpdateTargetId of the Ajax form below, so the response to a filter post
// is put into this element. It is closed after the bottom warning, which puts the form, table,
// record count and both warnings inside the updated region. The script block comes after it.
WriteLiteral("\r\n<div id=\"divUsersServices\">\r\n");

            
            #line 67 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
            // Model.Count being larger than the number of loaded rows means the table holds only
            // part of the matches. In that case a warning shows the larger number. Example: Count
            // 1500 with 1000 rows shows the warning with 1500; equal values or fewer counted rows
            // show nothing. The same test is repeated under the table.
            if (Model.Count > Model.Rows.Count)
            {

            
            
            #line default
            #line hidden
WriteLiteral("        <div class=\"alert alert-warning\">\r\n");

WriteLiteral("            ");

            
            #line 69 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
       // The count is turned into a string by concatenation and passed as the format argument of
       // the localized ResultIsNotComplete text. The formatted result goes through Write, so it is
       // HTML-encoded.
       Write(string.Format(LocalResources.ResultIsNotComplete, "" + Model.Count + ""));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

            
            #line 71 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
            }

            
            #line default
            #line hidden

WriteLiteral("\r\n");

            
            #line 73 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
    // Ajax form that posts to UsersServicesPartial on the Services controller in the admin area.
    // The response replaces the content of divUsersServices, and the OnAjax* JavaScript callbacks
    // run at the start, end, success and failure of the request. The using block stays open until
    // after the table, so the filter controls, hidden fields and table all sit inside this form
    // element. Disposing the form object at the end of the block writes the closing form tag.
    using (Ajax.BeginForm("UsersServicesPartial", "Services", new { area = "admin" }, new AjaxOptions()
    {
        UpdateTargetId = "divUsersServices",
        HttpMethod = "Post",
        InsertionMode = InsertionMode.Replace,
        OnBegin = "OnAjaxBegin",
        OnComplete = "OnAjaxComplete",
        OnSuccess = "OnAjaxSuccess",
        OnFailure = "OnAjaxFailure",
    }, new { id = "formUsersServices" }))
    {

            
            #line default
            #line hidden
            
            #line 83 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
   // OperatorsOnly, HideService, HideUser and HiddenUserIsOperator are posted back as hidden
   // fields with every filter submit. This lets the reloaded partial be drawn with the same
   // display flags as the current one, since none of them can be changed by a visible control in
   // this form.
   Write(Html.HiddenFor(m => Model.OperatorsOnly));

            
            #line default
            #line hidden
            
            #line 84 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
   Write(Html.HiddenFor(m => Model.HideService));

            
            #line default
            #line hidden
            
            #line 85 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
   Write(Html.HiddenFor(m => Model.HideUser));

            
            #line default
            #line hidden
            
            #line 86 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
   Write(Html.HiddenFor(m => Model.HiddenUserIsOperator));

            
            #line default
            #line hidden
// The filter link has a href of javascript:void(0), so clicking it never navigates. The script at
// the end of the page binds a click handler to aFilter that slides divFilter open or closed.
WriteLiteral("        <div>\r\n            <div class=\"margin-bottom-small text-align-right\">\r\n                <" +
"a id=\"aFilter\" href=\"javascript:void(0);\"");

// Adds the red class to the Filter link only while a filter is active, so a collapsed panel still
// shows that results are filtered. When FilterActive is false, the class attribute is written with
// an empty value.
WriteAttribute("class", Tuple.Create(" class=\"", 1201), Tuple.Create("\"", 1243)
, Tuple.Create(Tuple.Create("", 1209), Tuple.Create<System.Object, System.Int32>(Model.FilterActive ? "red" : ""
, 1209), false)
);

WriteLiteral(">");

            
            #line 89 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                               Write(Global.Filter);

            
            #line default
            #line hidden
WriteLiteral(" <i");

// The chevron points up when the panel starts open (FilterActive) and down when it starts hidden.
// This matches the hidden class given to divFilter below. The toggle script swaps fa-angle-up and
// fa-angle-down each time the panel opens or closes.
WriteAttribute("class", Tuple.Create(" class=\"", 1278), Tuple.Create("\"", 1337)
, Tuple.Create(Tuple.Create("", 1286), Tuple.Create("fas", 1286), true)
, Tuple.Create(Tuple.Create(" ", 1289), Tuple.Create("fa-angle-", 1290), true)
, Tuple.Create(Tuple.Create("", 1299), Tuple.Create<System.Object, System.Int32>(!Model.FilterActive ? "down" : "up"
, 1299), false)
);

// The legend link always starts with a down chevron because divLegend is always written with the
// hidden class, so the legend starts collapsed.
WriteLiteral("></i></a>\r\n                <a id=\"aLegend\" class=\"margin-left\" href=\"javascript:void" +
"(0);\">");

            
            #line 90 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                  Write(Global.Legend);

            
            #line default
            #line hidden
WriteLiteral(" <i class=\"fas fa-angle-down\"></i></a>\r\n            </div>\r\n\r\n            <div id" +
"=\"divFilter\"");

// The filter panel carries its fixed layout classes, plus hidden when no filter is active. As a
// result the panel is open on load only for a filtered result and otherwise waits for the Filter
// link.
WriteAttribute("class", Tuple.Create(" class=\"", 1551), Tuple.Create("\"", 1659)
, Tuple.Create(Tuple.Create("", 1559), Tuple.Create("text-align-left", 1559), true)
, Tuple.Create(Tuple.Create(" ", 1574), Tuple.Create("form-horizontal", 1575), true)
, Tuple.Create(Tuple.Create(" ", 1590), Tuple.Create("form-border", 1591), true)
, Tuple.Create(Tuple.Create(" ", 1602), Tuple.Create("margin-bottom-big", 1603), true)
, Tuple.Create(Tuple.Create(" ", 1620), Tuple.Create<System.Object, System.Int32>(!Model.FilterActive ? "hidden" : ""
, 1621), false)
);

WriteLiteral(">\r\n");

            
            #line 92 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                // The user filter is a visible dropdown only when the user column is shown. When
                // HideUser is set, the else branch keeps the current FilterUserProviderKey as a
                // hidden field, so the user filter still posts with the form and the listing stays
                // limited to that user.
                if (!Model.HideUser)
                { 
                
            
            #line default
            #line hidden
WriteLiteral("                    <div class=\"form-group\">\r\n                        <label class=\"c" +
"ontrol-label col-sm-2\" for=\"ddlFilterUserProviderKey\">");

            
            #line 94 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                 Write(Global.User);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                        <div class=\"col-sm-10\">\r\n");

WriteLiteral("                            ");

            
            #line 96 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       // Binds the dropdown to FilterUserProviderKey, with Model.Users as its
                       // options. The id ddlFilterUserProviderKey is what the closing script turns
                       // into an Ajax-backed select2 and what the reset handler clears. Renaming
                       // it here requires the same change in the script.
                       Write(Html.DropDownListFor(m => Model.FilterUserProviderKey, Model.Users, new { id = "ddlFilterUserProviderKey", @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");

            
            #line 99 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                }
                else
                {
                    
            
            #line default
            #line hidden
            
            #line 101 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
               // When the user column is hidden, the filter value travels as a plain hidden input.
               // The reset handler only clears the two dropdown ids, so it never touches this
               // value: a Cancel click keeps the user filter.
               Write(Html.HiddenFor(m => Model.FilterUserProviderKey));

            
            #line default
            #line hidden
            
            #line 101 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                     
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 103 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                // Same pattern for services: a visible tree dropdown unless HideService is set, in
                // which case the current FilterServiceId is posted as a hidden field instead.
                if (!Model.HideService)
                { 
                
            
            #line default
            #line hidden
WriteLiteral("                    <div class=\"form-group\">\r\n                        <label class=\"c" +
"ontrol-label col-sm-2\" for=\"ddlFilterServiceId\">");

            
            #line 105 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                           Write(Global.Service);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                        <div class=\"col-sm-10\">\r\n");

WriteLiteral("                            ");

            
            #line 107 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       // DropDownServiceTreeFor is a helper of this application; it is bound to
                       // FilterServiceId and fed from Model.ServiceTree. The id ddlFilterServiceId
                       // is used by the closing script to apply a plain select2, and by the reset
                       // handler to clear the selection.
                       Write(Html.DropDownServiceTreeFor(m => Model.FilterServiceId, Model.ServiceTree, new { id = "ddlFilterServiceId", @class = "form-control" }, null, true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");

            
            #line 110 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                }
                else
                {
                    
            
            #line default
            #line hidden
            
            #line 112 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
               // Keeps the service filter posting when the service column is hidden. A
               // FilterServiceId with a value changes the layout: the per-row enabled toggle
               // columns are dropped, and the header shows each ticket type's enabled state once.
               Write(Html.HiddenFor(m => Model.FilterServiceId));

            
            #line default
            #line hidden
            
            #line 112 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                             
                }

            
            #line default
            #line hidden
// The submit button sends the Ajax form. The reset button gets a click handler in the closing
// script that blanks both dropdowns and then submits, so Cancel reloads the table instead of only
// resetting the inputs.
WriteLiteral("                <div class=\"form-group\">\r\n                    <div class=\"col-sm" +
"-offset-2 col-sm-10\">\r\n                        <button type=\"submit\" class" +
"=\"btn btn-default\">");

            
            #line 116 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                           Write(Global.Show);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                        <button type=\"reset\" class=\"btn btn-default\">");

            
            #line 117 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                 Write(Global.Cancel);

            
            #line default
            #line hidden
// Ends the filter panel and starts the legend. The legend always begins with the hidden class and
// is shown or hidden by the aLegend click handler. Its icons are the same icons used in the table
// cells, so a change to a cell icon should be made here too.
WriteLiteral("</button>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n " +
"           <div id=\"divLegend\" class=\"bs-callout bs-callout-info text-align-l" +
"eft hidden\">\r\n                <div class=\"legend-container\">\r\n                  " +
"  <div>\r\n                        <i class=\"fas fa-toggle-on fa-fw green\"></i>\r\n" +
"");

WriteLiteral("                        ");

            
            #line 125 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                   Write(Global.enabled);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        <i" +
" class=\"fas fa-toggle-off fa-fw denied\"></i>\r\n");

WriteLiteral("                        ");

            
            #line 130 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                   Write(Global.disabled);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n\r\n");

            
            #line 133 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // The four role icons (headset, level-up, eye, user-tie) appear in the legend
                    // only when ShowOperatorStuff is set. The same condition adds the four
                    // matching role columns under each ticket type in the header and body.
                    if (Model.ShowOperatorStuff)
                    {
                        
            
            #line default
            #line hidden
WriteLiteral("                        <div>\r\n                            <i class=\"fas fa" +
"-plus fa-fw\"></i>\r\n");

WriteLiteral("                            ");

            
            #line 136 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       // Explains the plus icon, which is also the icon of the Submitting column
                       // header further down.
                       Write(LocalResources.submitting);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

WriteLiteral("                        <div>\r\n                            <i class=\"fas fa-hea" +
"dset fa-fw\"></i>\r\n");

WriteLiteral("                            ");

            
            #line 139 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       Write(LocalResources.ticketOperator);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

WriteLiteral("                        <div>\r\n                            <i class=\"fas fa-level" +
"-up-alt fa-fw\"></i>\r\n");

WriteLiteral("                            ");

            
            #line 142 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       Write(LocalResources.specialist);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

WriteLiteral("                        <div>\r\n                            <i class=\"fas fa-eye" +
" fa-fw\"></i>\r\n");

WriteLiteral("                            ");

            
            #line 145 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       Write(LocalResources.viewOnly);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

WriteLiteral("                        <div>\r\n                            <i class=\"fas fa-user" +
"-tie fa-fw\"></i>\r\n");

WriteLiteral("                            ");

            
            #line 148 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       Write(LocalResources.manager);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

            
            #line 150 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden

WriteLiteral("\r\n                    <div>\r\n                        <i class=\"fas fa-universal" +
"-access green\"></i>\r\n");

WriteLiteral("                        ");

            
            #line 154 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                   // The next three entries explain the icons of the access cells.
                   // universal-access marks access with no limit, user marks access granted to the
                   // person directly, and users marks access through a group.
                   Write(LocalResources.notLimitedAccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        <" +
"i class=\"fas fa-user green\"></i>\r\n");

WriteLiteral("                        ");

            
            #line 158 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                   Write(LocalResources.individually);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        <" +
"i class=\"fas fa-users green\"></i>\r\n");

WriteLiteral("                        ");

            
            #line 162 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                   Write(Global.group);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n\r\n\r\n");

            
            #line 165 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // The customer and customer-group icons appear only in the submission cell of
                    // end-user and smart-user rows. These entries are left out of the legend when
                    // OperatorsOnly is set.
                    if (!Model.OperatorsOnly)
                    {
                        
            
            #line default
            #line hidden
WriteLiteral("                        <div>\r\n                            <i class=\"far fa" +
"-building green\"></i>\r\n");

WriteLiteral("                            ");

            
            #line 168 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       Write(Global.Customers);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

WriteLiteral("                        <div>\r\n                            <i class=\"fas fa-city" +
" green\"></i>\r\n");

WriteLiteral("                            ");

            
            #line 171 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       Write(Global.CustomerGroups);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

            
            #line 173 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    <div>\r\n                        <i class=\"fas fa-times denied\"></i>\r\n" +
"");

WriteLiteral("                        ");

            
            #line 176 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                   // The crossed-out icon is the one every access cell uses when no grant applies.
                   Write(LocalResources.noAccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n\r\n                </div>\r\n            </div>\r\n\r\n   " +
"     </div>\r\n");

// The header has two rows. Cells with rowspan 2 fill both rows, while each ticket type's heading
// spans its sub-columns, which are drawn in the second row. Each column this header opens must
// have exactly one cell in every body row.
WriteLiteral("        <table class=\"table-generic table-generic-all-borders full-wid" +
"th\">\r\n            <thead>\r\n                <tr>\r\n");

            
            #line 185 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // User and Role headers fill both header rows and are left out with HideUser.
                    // The body leaves out the matching merged cells under the same condition.
                    if (!Model.HideUser)
                    {
                        
            
            #line default
            #line hidden
WriteLiteral("                        <th rowspan=\"2\" valign=\"middle\">");

            
            #line 187 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                    Write(Global.User);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("                        <th rowspan=\"2\">");

            
            #line 188 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        Write(Global.Role);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

            
            #line 189 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 191 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // Folder and Service headers fill both header rows and are left out with
                    // HideService. The body tests the same flag before writing the folder and
                    // service cells.
                    if (!Model.HideService)
                    {
                        
            
            #line default
            #line hidden
WriteLiteral("                        <th rowspan=\"2\">");

            
            #line 193 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    Write(Global.Folder);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("                        <th rowspan=\"2\">");

            
            #line 194 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    Write(Global.Service);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

            
            #line 195 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden

// The Submitting column is always present, with the plus icon and the localized submitting text as
// its tooltip. The body writes its cell for every row.
WriteLiteral("\r\n                    <th rowspan=\"2\"><i class=\"fas fa-plus\" title=\"");

            
            #line 197 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                           Write(LocalResources.submitting);

            
            #line default
            #line hidden
WriteLiteral("\"></i></th>\r\n\r\n");

            
            #line 199 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // The incident column group appears only when incidents are enabled in the
                    // loaded application config. The second header row and each body row check the
                    // same setting, so the three stay in step.
                    if (RequestorConfig.loadedConfig.AllowIncidents)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <th");

// Colspan for the incident group. With operator columns shown and no service filter it is 5: the
// enabled toggle plus four role columns. A service filter drops the toggle column, giving 4. When
// operator columns are hidden it is 1.
WriteAttribute("colspan", Tuple.Create(" colspan=\"", 7265), Tuple.Create("\"", 7354)
    , Tuple.Create(Tuple.Create("", 7275), Tuple.Create<System.Object, System.Int32>((Model.ShowOperatorStuff ? Model.FilterServiceId.HasValue ? "4" : "5" : "1")
, 7275), false)
);

WriteLiteral(">\r\n");

            
            #line 201 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // With one service selected, the per-row toggle column is dropped and the
                    // service's enabled state is shown once here. Only the first row is read, and
                    // its value stands for the whole table. The Rows.Any() check keeps First()
                    // from throwing when the filter matches no rows.
                    if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                    {

            
            #line default
            #line hidden
WriteLiteral("                                <i");

// The fixed part fa-toggle- and the chosen value are joined without a space. The result is either
// fa-toggle-on green or fa-toggle-off denied, which picks both the icon shape and its colour
// class.
WriteAttribute("class", Tuple.Create(" class=\"", 7509), Tuple.Create("\"", 7605)
, Tuple.Create(Tuple.Create("", 7517), Tuple.Create("fas", 7517), true)
, Tuple.Create(Tuple.Create(" ", 7520), Tuple.Create("fa-toggle-", 7521), true)
, Tuple.Create(Tuple.Create("", 7531), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableIncidentManagement ? "on green" : "off denied")
, 7531), false)
);

// The tooltip follows the same first-row flag as the icon and shows the localized EnabledBig or
// DisabledBig text.
WriteAttribute("title", Tuple.Create(" title=\"", 7606), Tuple.Create("\"", 7733)
, Tuple.Create(Tuple.Create("", 7614), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableIncidentManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
, 7614), false)
);

WriteLiteral("></i>\r\n");

            
            #line 204 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 206 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       // GetText is an extension on the ticket type enum that supplies the visible
                       // label of the group heading.
                       Write(TicketTypeEnum.Incident.GetText());

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </th>\r\n");

            
            #line 208 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 210 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // Service request column group. It is built the same way as the incident
                    // group: shown only when the config allows service requests, with the same
                    // colspan arithmetic and the same header toggle taken from the first row.
                    if (RequestorConfig.loadedConfig.AllowServiceRequests)
                    {
                        
            
            #line default
            #line hidden
WriteLiteral("                        <th");

// Gives 5, 4 or 1 by the same rule as for incidents. The value must stay equal to the number of
// service-request cells written in the second header row.
WriteAttribute("colspan", Tuple.Create(" colspan=\"", 8030), Tuple.Create("\"", 8119)
    , Tuple.Create(Tuple.Create("", 8040), Tuple.Create<System.Object, System.Int32>((Model.ShowOperatorStuff ? Model.FilterServiceId.HasValue ? "4" : "5" : "1")
, 8040), false)
);

WriteLiteral(">\r\n");

            
            #line 212 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                    {

            
            #line default
            #line hidden
WriteLiteral("                                <i");

// The first row's EnableRequestFulfilment picks fa-toggle-on green or fa-toggle-off denied. This
// is reached only when a service filter is set and at least one row exists.
WriteAttribute("class", Tuple.Create(" class=\"", 8274), Tuple.Create("\"", 8369)
, Tuple.Create(Tuple.Create("", 8282), Tuple.Create("fas", 8282), true)
, Tuple.Create(Tuple.Create(" ", 8285), Tuple.Create("fa-toggle-", 8286), true)
, Tuple.Create(Tuple.Create("", 8296), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableRequestFulfilment ? "on green" : "off denied")
, 8296), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 8370), Tuple.Create("\"", 8496)
, Tuple.Create(Tuple.Create("", 8378), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableRequestFulfilment ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
, 8378), false)
);

WriteLiteral("></i>\r\n");

            
            #line 215 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 217 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       // Heading label for the service request group, taken from the ticket type
                       // enum.
                       Write(TicketTypeEnum.ServiceRequest.GetText());

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </th>\r\n");

            
            #line 219 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 221 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    // Problem and change groups are drawn only with ShowOperatorStuff, and each
                    // also needs its own config switch. The second header row and the body test
                    // both conditions for these groups as well.
                    if (Model.ShowOperatorStuff)
                    {
                        
            
            #line default
            #line hidden
            
            #line 223 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        if (RequestorConfig.loadedConfig.AllowProblems)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th");

// ShowOperatorStuff is already true inside this block, so the value is 3 (enabled toggle, support,
// manager) without a service filter and 2 with one, which drops the toggle column.
WriteAttribute("colspan", Tuple.Create(" colspan=\"", 8877), Tuple.Create("\"", 8966)
    , Tuple.Create(Tuple.Create("", 8887), Tuple.Create<System.Object, System.Int32>((Model.ShowOperatorStuff ? Model.FilterServiceId.HasValue ? "2" : "3" : "1")
, 8887), false)
);

WriteLiteral(">\r\n");

            
            #line 225 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        // Same once-only enabled indicator as for incidents, read from
                        // EnableProblemManagement of the first row and guarded against an empty
                        // row list.
                        if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                        {

            
            #line default
            #line hidden
WriteLiteral("                                    <i");

WriteAttribute("class", Tuple.Create(" class=\"", 9133), Tuple.Create("\"", 9228)
, Tuple.Create(Tuple.Create("", 9141), Tuple.Create("fas", 9141), true)
, Tuple.Create(Tuple.Create(" ", 9144), Tuple.Create("fa-toggle-", 9145), true)
, Tuple.Create(Tuple.Create("", 9155), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableProblemManagement ? "on green" : "off denied")
, 9155), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 9229), Tuple.Create("\"", 9355)
, Tuple.Create(Tuple.Create("", 9237), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableProblemManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
, 9237), false)
);

WriteLiteral("></i>\r\n");

            
            #line 228 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                                ");

            
            #line 230 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                           Write(TicketTypeEnum.Problem.GetText());

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </th>\r\n");

            
            #line 232 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
            
            #line 234 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        // Change group heading. It mirrors the problem group: three sub-columns,
                        // or two when a service filter removes the toggle column.
                        if (RequestorConfig.loadedConfig.AllowChanges)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th");

WriteAttribute("colspan", Tuple.Create(" colspan=\"", 9670), Tuple.Create("\"", 9759)
    , Tuple.Create(Tuple.Create("", 9680), Tuple.Create<System.Object, System.Int32>((Model.ShowOperatorStuff ? Model.FilterServiceId.HasValue ? "2" : "3" : "1")
, 9680), false)
);

WriteLiteral(">\r\n");

            
            #line 236 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                        {

            
            #line default
            #line hidden
WriteLiteral("                                    <i");

// Draws the once-only change management state for a filtered service from the first row's
// EnableChangeManagement.
WriteAttribute("class", Tuple.Create(" class=\"", 9926), Tuple.Create("\"", 10020)
, Tuple.Create(Tuple.Create("", 9934), Tuple.Create("fas", 9934), true)
, Tuple.Create(Tuple.Create(" ", 9937), Tuple.Create("fa-toggle-", 9938), true)
, Tuple.Create(Tuple.Create("", 9948), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableChangeManagement ? "on green" : "off denied")
, 9948), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 10021), Tuple.Create("\"", 10146)
, Tuple.Create(Tuple.Create("", 10029), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableChangeManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
, 10029), false)
);

WriteLiteral("></i>\r\n");

            
            #line 239 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                                ");

            
            #line 241 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                           Write(TicketTypeEnum.Change.GetText());

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </th>\r\n");

            
            #line 243 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }
                    }

            
            #line default
            #line hidden
// Second header row, holding the sub-column icons under each ticket-type heading. Its cells are
// written in the same order as the body cells: incidents, service requests, problems, changes.
WriteLiteral("                </tr>\r\n                <tr>\r\n");

            
            #line 247 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    if (RequestorConfig.loadedConfig.AllowIncidents)
                    {
                        
            
            #line default
            #line hidden
            
            #line 249 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // The enabled-toggle sub-column exists only without a service filter.
                         // Body rows use the same test, so with a filter neither the header nor
                         // any row has this cell.
                         if (Model.FilterServiceId == null)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th><i class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10638), Tuple.Create("\"", 10680)
, Tuple.Create(Tuple.Create("", 10646), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
, 10646), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 251 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
            
            #line 252 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // Four role sub-columns, in the order the body writes them. Headset is
                         // the ticketOperator (1st line) cell, level-up is the specialist (2nd
                         // line) cell, eye is the view-only cell and user-tie is the manager cell.
                         if (Model.ShowOperatorStuff)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th><i class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10860), Tuple.Create("\"", 10922)
, Tuple.Create(Tuple.Create("", 10868), Tuple.Create<System.Object, System.Int32>(LocalResources.ticketOperator
, 10868), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                            <th><i class=\"fas fa-level-up-alt\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10997), Tuple.Create("\"", 11055)
, Tuple.Create(Tuple.Create("", 11005), Tuple.Create<System.Object, System.Int32>(LocalResources.specialist
, 11005), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                            <th><i class=\"far fa-eye\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11121), Tuple.Create("\"", 11177)
, Tuple.Create(Tuple.Create("", 11129), Tuple.Create<System.Object, System.Int32>(LocalResources.viewOnly
, 11129), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                            <th><i class=\"fas fa-user-tie\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11248), Tuple.Create("\"", 11303)
, Tuple.Create(Tuple.Create("", 11256), Tuple.Create<System.Object, System.Int32>(LocalResources.manager
, 11256), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 258 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 260 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                     // Service request sub-columns: the same toggle-only-when-unfiltered rule and
                     // the same four role icons, in the order of the service request body cells.
                     if (RequestorConfig.loadedConfig.AllowServiceRequests)
                    {
                        
            
            #line default
            #line hidden
            
            #line 262 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // The toggle header is tied to a missing FilterServiceId, matching the
                         // per-row EnableRequestFulfilment cell written only in that case.
                         if (Model.FilterServiceId == null)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th><i class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11614), Tuple.Create("\"", 11656)
, Tuple.Create(Tuple.Create("", 11622), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
, 11622), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 264 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
            
            #line 265 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         if (Model.ShowOperatorStuff)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th><i class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11836), Tuple.Create("\"", 11898)
, Tuple.Create(Tuple.Create("", 11844), Tuple.Create<System.Object, System.Int32>(LocalResources.ticketOperator
, 11844), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                            <th><i class=\"fas fa-level-up-alt\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11973), Tuple.Create("\"", 12031)
, Tuple.Create(Tuple.Create("", 11981), Tuple.Create<System.Object, System.Int32>(LocalResources.specialist
, 11981), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                            <th><i class=\"far fa-eye\"");

WriteAttribute("title", Tuple.Create(" title=\"", 12097), Tuple.Create("\"", 12153)
, Tuple.Create(Tuple.Create("", 12105), Tuple.Create<System.Object, System.Int32>(LocalResources.viewOnly
, 12105), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                            <th><i class=\"fas fa-user-tie\"");

WriteAttribute("title", Tuple.Create(" title=\"", 12224), Tuple.Create("\"", 12279)
, Tuple.Create(Tuple.Create("", 12232), Tuple.Create<System.Object, System.Int32>(LocalResources.manager
, 12232), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 268 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 270 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                     // Problem sub-columns: the optional toggle, then headset for the support cell
                     // and user-tie for the manager cell, three in all, matching the colspan of 3
                     // (or 2 with a filter).
                     if (RequestorConfig.loadedConfig.AllowProblems && Model.ShowOperatorStuff)
                    {
                        
            
            #line default
            #line hidden
            
            #line 272 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         if (Model.FilterServiceId == null)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th><i class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 12610), Tuple.Create("\"", 12652)
, Tuple.Create(Tuple.Create("", 12618), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
, 12618), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 274 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        <th><i class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 12747), Tuple.Create("\"", 12809)
, Tuple.Create(Tuple.Create("", 12755), Tuple.Create<System.Object, System.Int32>(LocalResources.ticketOperator
, 12755), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                        <th><i class=\"fas fa-user-tie\"");

WriteAttribute("title", Tuple.Create(" title=\"", 12876), Tuple.Create("\"", 12931)
, Tuple.Create(Tuple.Create("", 12884), Tuple.Create<System.Object, System.Int32>(LocalResources.manager
, 12884), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 276 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 278 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                     // Change sub-columns, with the same three-or-two layout as problems and the
                     // same conditions as the change body cells.
                     if (RequestorConfig.loadedConfig.AllowChanges && Model.ShowOperatorStuff)
                    {
                        
            
            #line default
            #line hidden
            
            #line 280 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         if(Model.FilterServiceId == null)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <th><i class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 13234), Tuple.Create("\"", 13276)
, Tuple.Create(Tuple.Create("", 13242), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
, 13242), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 282 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        <th><i class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 13371), Tuple.Create("\"", 13433)
, Tuple.Create(Tuple.Create("", 13379), Tuple.Create<System.Object, System.Int32>(LocalResources.ticketOperator
, 13379), false)
);

WriteLiteral("></i></th>\r\n");

WriteLiteral("                        <th><i class=\"fas fa-user-tie\"");

WriteAttribute("title", Tuple.Create(" title=\"", 13500), Tuple.Create("\"", 13555)
, Tuple.Create(Tuple.Create("", 13508), Tuple.Create<System.Object, System.Int32>(LocalResources.manager
, 13508), false)
);

WriteLiteral("></i></th>\r\n");

            
            #line 284 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </tr>\r\n            </thead>\r\n            <tbody>\r\n");

            
            #line 288 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                // Uses an index rather than foreach because each row is compared with its
                // neighbour to decide whether the merged user cells start here.
                for (int index = 0; index < Model.Rows.Count; index++)
                {
                    // The current row is read once into row. Later checks that need the previous
                    // row still index Model.Rows directly.
                    UsersServicesModel.UserServiceRow row = Model.Rows[index];

            
            #line default
            #line hidden
WriteLiteral("                    <tr>\r\n");

            
            #line 291 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 291 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // With HideUser set, no row writes user or role cells, matching the
                         // header that left those columns out.
                         if (!Model.HideUser)
                        {
                            
            
            #line default
            #line hidden
            
            #line 293 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                             // Only the first row of each run of equal UserProviderKey values
                             // writes the user and role cells. The other rows of the run skip them
                             // and are covered by the rowspan. Example with keys A, A, B: row 0
                             // writes both cells with rowspan 2, row 1 writes neither, and row 2
                             // writes them again without a rowspan. This test and
                             // HowManySameUserRows compare keys the same way, so span and skipped
                             // rows always agree.
                             if (index == 0 || (index > 0 && Model.Rows[index].UserProviderKey != Model.Rows[index - 1].UserProviderKey))
                            {
                                
            
            #line default
            #line hidden
            
            #line 295 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                   // The run length is computed once and used for both merged
                                   // cells, so the user and role columns always cover the same
                                   // rows.
                                   int HowManyRows = HowManySameUserRows(index);

            
            #line default
            #line hidden
WriteLiteral("                                <td ");

            
            #line 296 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
// Html.Raw is needed because the whole attribute, quotes included, is built as a string. The value
// is an int, so only digits end up inside the quotes. A run of one writes no attribute, since a
// rowspan of 1 would change nothing.
Write(Html.Raw(HowManyRows > 1 ? "rowspan=\"" + HowManyRows + "\"" : ""));

            
            #line default
            #line hidden
WriteLiteral(">\r\n");

            
            #line 297 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    // The user name link depends on the viewer. Administrators are
                                    // checked first and get the Account user page. Operators who
                                    // are not administrators get the Customers user page. A viewer
                                    // who is neither gets an empty cell with no name at all.
                                    if (Model.LoggedUser.IsAdministrator)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 299 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                       // area is set to an empty string so the link leaves the
                                       // admin area this page runs in. Without it, MVC routing
                                       // would carry the current admin area value into the
                                       // generated URL.
                                       Write(Html.ActionLink(row.UserFullname, "User", "Account", new { area = "", id = row.UserProviderKey }, null));

            
            #line default
            
            #line 299 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                        
                                    }
                                    else if (Model.LoggedUser.IsOperator)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 302 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                   Write(Html.ActionLink(row.UserFullname, "User", "Customers", new { area = "", id = row.UserProviderKey }, null));

            
            #line default
            
            #line 302 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                           
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td class=\"center\" ");

            
            #line 304 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
// The role cell spans the same rows as the user cell, so each user's role sits beside their name
// even when their rows are merged.
Write(Html.Raw(HowManyRows > 1 ? "rowspan=\"" + HowManyRows + "\"" : ""));

            
            #line default
            #line hidden
WriteLiteral(">\r\n");

            
            #line 305 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    // Role is nullable. With a value, an abbreviation is shown
                                    // with the full role text as its tooltip; without one, a dash
                                    // fills the cell.
                                    if (row.Role.HasValue)
                                    {
                                
            
            #line default
            #line hidden
WriteLiteral("                                        <abbr");

// The abbr tooltip carries the full role name from GetText, while RolesR.RoleEnum2Abbrev supplies
// the short visible text.
WriteAttribute("title", Tuple.Create(" title=\"", 15105), Tuple.Create("\"", 15141)
, Tuple.Create(Tuple.Create("", 15113), Tuple.Create<System.Object, System.Int32>(row.Role.GetText()
, 15113), false)
);

WriteLiteral(">");

            
            #line 306 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                 Write(RolesR.RoleEnum2Abbrev(row.Role));

            
            #line default
            #line hidden
WriteLiteral("</abbr>\r\n");

            
            #line 307 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                    else
                                    {
                                
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 310 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

            
            #line 312 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 315 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 315 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // Folder and service cells are written for every row, unless the service
                         // columns are hidden.
                         if (!Model.HideService)
                        {
                        
            
            #line default
            #line hidden
WriteLiteral("                            <td>\r\n");

            
            #line 317 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            // The folder becomes an edit link only for administrators and only
                            // when the row has a FolderId. Otherwise the folder name is written as
                            // encoded text. Folders are edited through the same Services Edit
                            // action as services, in the admin area.
                            if (Model.LoggedUser.IsAdministrator && row.FolderId != null)
                            {
                            
            
            #line default
            #line hidden
            
            #line 318 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                           Write(Html.ActionLink(row.FolderName, "Edit", "Services", new { area = "admin", id = row.FolderId }, null));

            
            #line default
            #line hidden
            
            #line 318 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                     
                            }
                            else
                            {
                            
            
            #line default
            #line hidden
            
            #line 321 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                           Write(row.FolderName);

            
            #line default
            #line hidden
            
            #line 321 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                              
                            }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td>\r\n");

            
            #line 324 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            // The service name links to its admin edit page for administrators and
                            // is plain encoded text for everyone else.
                            if (Model.LoggedUser.IsAdministrator)
                            {
                            
            
            #line default
            #line hidden
            
            #line 325 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                           Write(Html.ActionLink(row.ServiceName, "Edit", "Services", new { area = "admin", id = row.ServiceId }, null));

            
            #line default
            #line hidden
            
            #line 325 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                
                            }
                            else
                            {
                            
            
            #line default
            #line hidden
            
            #line 328 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                           Write(row.ServiceName);

            
            #line default
            #line hidden
            
            #line 328 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 
                            }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 330 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden

// Submitting cell, written for every row. What goes inside depends on whether the row's user is an
// end or smart user, an operator, or neither; in the last case the cell stays empty.
WriteLiteral("\r\n                        <td class=\"center\">\r\n                            <!-" +
"- Submitting -->\r\n");

            
            #line 334 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 334 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // End and smart users may submit through unlimited access, a direct
                         // grant, internal groups, customers or customer groups. Operators are
                         // handled in the else branch with their own set of flags.
                         if (row.IsEndUserOrSmartUser)
                        {
                            
            
            #line default
            #line hidden
            
            #line 336 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                             // Unlimited access is shown alone. When SubmitUserNoLimit is set, the
                             // individual, group and customer grants are not listed even if
                             // present.
                             if (row.SubmitUserNoLimit)
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                    <i");

WriteAttribute("class", Tuple.Create(" class=\"", 17000), Tuple.Create("\"", 17064)
, Tuple.Create(Tuple.Create("", 17008), Tuple.Create("fas", 17008), true)
, Tuple.Create(Tuple.Create(" ", 17011), Tuple.Create("fa-universal-access", 17012), true)
, Tuple.Create(Tuple.Create(" ", 17032), Tuple.Create("green", 17033), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 17064), Tuple.Create("\"", 17064)
, Tuple.Create(Tuple.Create("", 17072), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 17072), false)
);

WriteLiteral("></i>\r\n");

            
            #line 338 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }
                            else
                            {
                                
            
            #line default
            #line hidden
            
            #line 341 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 // A direct grant puts a single user icon before any group
                                 // listings, all inline in the same cell.
                                 if (row.SubmitUserIndividual)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 17313), Tuple.Create("\"", 17373)
, Tuple.Create(Tuple.Create("", 17321), Tuple.Create("fas", 17321), true)
, Tuple.Create(Tuple.Create(" ", 17324), Tuple.Create("fa-user", 17325), true)
, Tuple.Create(Tuple.Create(" ", 17332), Tuple.Create("green", 17333), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 17313), Tuple.Create("\"", 17373)
, Tuple.Create(Tuple.Create("", 17321), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 17321), false)
);

WriteLiteral("></i> ");

            
            #line 342 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                                
            
            #line default
            #line hidden
            
            #line 343 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 // Each internal group the user submits through gets its own line.
                                 // Administrators get a link to the group's edit page in the root
                                 // area; others see the encoded name.
                                 foreach(InternalGroup intGroup in row.SubmitUserInternalGroups)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                        <div>\r\n                              " +
"              <i");

WriteAttribute("class", Tuple.Create(" class=\"", 17633), Tuple.Create("\"", 17679)
, Tuple.Create(Tuple.Create("", 17641), Tuple.Create("fas", 17641), true)
, Tuple.Create(Tuple.Create(" ", 17644), Tuple.Create("fa-users", 17645), true)
, Tuple.Create(Tuple.Create(" ", 17653), Tuple.Create("green", 17654), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 17633), Tuple.Create("\"", 17679)
, Tuple.Create(Tuple.Create("", 17641), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.InternalGroups
, 17641), false)
);

WriteLiteral("></i>\r\n");

            
            #line 345 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if (Model.LoggedUser.IsAdministrator)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 347 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(Html.ActionLink(intGroup.Name, "Edit", "InternalGroups", new { area = "", id = intGroup.Id }, null));

            
            #line default
            
            #line 347 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                            
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 350 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(intGroup.Name);

            
            #line default
            #line hidden
            
            #line 350 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                          
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                        </div>\r\n");

            
            #line 352 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                                
            
            #line default
            #line hidden
            
            #line 353 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 // Customer lines link to the customer edit page when the viewer
                                 // is an operator; this test checks IsOperator, not
                                 // IsAdministrator. Other viewers see only the name.
                                 foreach (Customer cst in row.SubmitUserCustomers)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                        <div>\r\n                              " +
"              <i");

WriteAttribute("class", Tuple.Create(" class=\"", 18552), Tuple.Create("\"", 18593)
, Tuple.Create(Tuple.Create("", 18560), Tuple.Create("far", 18560), true)
, Tuple.Create(Tuple.Create(" ", 18563), Tuple.Create("fa-building", 18564), true)
, Tuple.Create(Tuple.Create(" ", 18576), Tuple.Create("green", 18577), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 18552), Tuple.Create("\"", 18593)
, Tuple.Create(Tuple.Create("", 18560), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Customers
, 18560), false)
);

WriteLiteral("></i>\r\n");

            
            #line 355 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if (Model.LoggedUser.IsOperator)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 357 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(Html.ActionLink(cst.Name, "Edit", "Customers", new { area = "", id = cst.Id }, null));

            
            #line default
            
            #line 357 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                    
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 360 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(cst.Name);

            
            #line default
            #line hidden
            
            #line 360 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                      
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                        </div>\r\n");

            
            #line 362 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                                
            
            #line default
            #line hidden
            
            #line 363 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 // Customer group lines colour their icon with the group's own
                                 // Color value, and operators get a link to the group's edit page
                                 // in the admin area.
                                 foreach (CustomerGroup cstGroup in row.SubmitUserCustomerGroups)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                        <div>\r\n                              " +
"              <i");

WriteAttribute("class", Tuple.Create(" class=\"", 19463), Tuple.Create("\"", 19509)
, Tuple.Create(Tuple.Create("", 19471), Tuple.Create("fas", 19471), true)
, Tuple.Create(Tuple.Create(" ", 19474), Tuple.Create("fa-city", 19475), true)
, Tuple.Create(Tuple.Create(" ", 19483), Tuple.Create("green", 19484), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 19463), Tuple.Create("\"", 19509)
, Tuple.Create(Tuple.Create("", 19471), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.CustomerGroups
, 19471), false)
);

// The style attribute is built as color:, then the group's Color value, then a semicolon, so the
// icon takes the colour stored on the group. An empty Color leaves just color: ; and the icon
// keeps its class colour.
WriteAttribute("style", Tuple.Create(" style=\"", 19510), Tuple.Create("\"", 19538)
, Tuple.Create(Tuple.Create("", 19518), Tuple.Create("color:", 19518), true)
, Tuple.Create(Tuple.Create(" ", 19524), Tuple.Create<System.Object, System.Int32>(cstGroup.Color
, 19525), false)
, Tuple.Create(Tuple.Create("", 19537), Tuple.Create(";", 19537), true)
);

WriteLiteral("></i>\r\n");

            
            #line 365 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if (Model.LoggedUser.IsOperator)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 367 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(Html.ActionLink(cstGroup.Name, "Edit", "CustomerGroups", new { area = "admin", id = cstGroup.Id }, null));

            
            #line default
            
            #line 367 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                         
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 370 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(cstGroup.Name);

            
            #line default
            #line hidden
            
            #line 370 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                         
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                        </div>\r\n");

            
            #line 372 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                            }
                            // The no-access mark appears when none of the five submission routes
                            // applies. This check runs after both the unlimited and the listing
                            // branches. When SubmitUserNoLimit is true the condition fails, so
                            // unlimited rows never also get the cross.
                            if (!row.SubmitUserNoLimit && !row.SubmitUserIndividual && !row.SubmitUserInternalGroups.Any() && !row.SubmitUserCustomers.Any() && !row.SubmitUserCustomerGroups.Any())
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                    <i");

WriteAttribute("class", Tuple.Create(" class=\"", 20500), Tuple.Create("\"", 20556)
, Tuple.Create(Tuple.Create("", 20508), Tuple.Create("fas", 20508), true)
, Tuple.Create(Tuple.Create(" ", 20511), Tuple.Create("fa-times", 20512), true)
, Tuple.Create(Tuple.Create(" ", 20520), Tuple.Create("denied", 20521), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 20500), Tuple.Create("\"", 20556)
, Tuple.Create(Tuple.Create("", 20508), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 20508), false)
);

WriteLiteral("></i>\r\n");

            
            #line 374 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }
                        }
                        else if (row.IsOperator)
                        {
                            
            
            #line default
            #line hidden
            
            #line 378 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                             // Operators submit through unlimited access, a direct grant, or
                             // operator groups. No customer routes are checked for them.
                             if (row.SubmitOperatorNoLimit)
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                    <i");

WriteAttribute("class", Tuple.Create(" class=\"", 20890), Tuple.Create("\"", 20954)
, Tuple.Create(Tuple.Create("", 20898), Tuple.Create("fas", 20898), true)
, Tuple.Create(Tuple.Create(" ", 20901), Tuple.Create("fa-universal-access", 20902), true)
, Tuple.Create(Tuple.Create(" ", 20922), Tuple.Create("green", 20923), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 20954), Tuple.Create("\"", 20954)
, Tuple.Create(Tuple.Create("", 20962), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 20962), false)
);

WriteLiteral("></i>\r\n");

            
            #line 380 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }
                            else
                            {
                                
            
            #line default
            #line hidden
            
            #line 383 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 if (row.SubmitOperatorIndividual)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 21207), Tuple.Create("\"", 21267)
, Tuple.Create(Tuple.Create("", 21215), Tuple.Create("fas", 21215), true)
, Tuple.Create(Tuple.Create(" ", 21218), Tuple.Create("fa-user", 21219), true)
, Tuple.Create(Tuple.Create(" ", 21226), Tuple.Create("green", 21227), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 21207), Tuple.Create("\"", 21267)
, Tuple.Create(Tuple.Create("", 21215), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 21215), false)
);

WriteLiteral("></i> ");

            
            #line 384 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                                
            
            #line default
            #line hidden
            
            #line 385 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 // Each operator group gets a line with a group-coloured icon.
                                 // Administrators get a link to the group's edit page in the root
                                 // area; others see the encoded name.
                                 foreach (OperatorGroup oprGroup in row.SubmitOperatorGroups)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                        <div>\r\n                              " +
"              <i class=\"fas fa-users green\"");

// Inline colour for the operator group icon, built from oprGroup.Color with no space after the
// colon. The green class gives the fallback colour.
WriteAttribute("style", Tuple.Create(" style=\"", 21523), Tuple.Create("\"", 21550)
, Tuple.Create(Tuple.Create("", 21531), Tuple.Create("color:", 21531), true)
, Tuple.Create(Tuple.Create("", 21537), Tuple.Create<System.Object, System.Int32>(oprGroup.Color
, 21537), false)
, Tuple.Create(Tuple.Create("", 21549), Tuple.Create(";", 21549), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 21551), Tuple.Create("\"", 21597)
, Tuple.Create(Tuple.Create("", 21559), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 21559), false)
);

WriteLiteral("></i>\r\n");

            
            #line 387 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if (Model.LoggedUser.IsAdministrator)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 389 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(Html.ActionLink(oprGroup.Name, "Edit", "OperatorGroups", new { area = "", id = oprGroup.Id }, null));

            
            #line default
            
            #line 389 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                            
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 392 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(oprGroup.Name);

            
            #line default
            #line hidden
            
            #line 392 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                        </div>\r\n");

            
            #line 394 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                            }
                            // Cross for an operator who has none of the three submission routes.
                            // When SubmitOperatorNoLimit is set, this stays hidden.
                            if (!row.SubmitOperatorNoLimit && !row.SubmitOperatorIndividual && !row.SubmitOperatorGroups.Any())
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                    <i");

WriteAttribute("class", Tuple.Create(" class=\"", 22490), Tuple.Create("\"", 22546)
, Tuple.Create(Tuple.Create("", 22498), Tuple.Create("fas", 22498), true)
, Tuple.Create(Tuple.Create(" ", 22501), Tuple.Create("fa-times", 22502), true)
, Tuple.Create(Tuple.Create(" ", 22510), Tuple.Create("denied", 22511), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 22490), Tuple.Create("\"", 22546)
, Tuple.Create(Tuple.Create("", 22498), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 22498), false)
);

WriteLiteral("></i>\r\n");

            
            #line 398 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }
                        }

            
            #line default
            #line hidden
WriteLiteral("                        </td>\r\n\r\n");

            
            #line 401 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 401 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // Incident body cells, written only when incidents are enabled in config,
                         // mirroring the header group. The order is the toggle (without a filter),
                         // then 1st line, 2nd line, view-only and manager when operator columns
                         // are shown.
                         if (RequestorConfig.loadedConfig.AllowIncidents)
                        {
                            
            
            #line default
            #line hidden
            
            #line 403 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                             // The per-row enabled toggle appears only without a service filter.
                             // With a filter, the header shows the state once instead.
                             if (Model.FilterServiceId == null)
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral("><i");

// bg-inc tints every incident cell. The toggle class joins to fa-toggle-on green or fa-toggle-off
// denied from the row's EnableIncidentManagement.
WriteAttribute("class", Tuple.Create(" class=\"", 22912), Tuple.Create("\"", 22993)
, Tuple.Create(Tuple.Create("", 22920), Tuple.Create("fas", 22920), true)
, Tuple.Create(Tuple.Create(" ", 22923), Tuple.Create("fa-toggle-", 22924), true)
, Tuple.Create(Tuple.Create("", 22934), Tuple.Create<System.Object, System.Int32>(row.EnableIncidentManagement ? "on green" : "off denied"
, 22934), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 22994), Tuple.Create("\"", 23106)
, Tuple.Create(Tuple.Create("", 23002), Tuple.Create<System.Object, System.Int32>(row.EnableIncidentManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig
, 23002), false)
);

WriteLiteral("></i></td>\r\n");

            
            #line 405 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }

            
            #line default
            #line hidden
            
            #line 406 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                              
                                 // The four incident role cells are written only with
                                 // ShowOperatorStuff, matching the four header icons. Each shows a
                                 // dash unless incident management is enabled for the row's
                                 // service and the row's user is an operator.
                                 if (Model.ShowOperatorStuff)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral(">\r\n                                    <!-- Incident solving 1st" +
" line support -->\r\n");

            
            #line 409 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 409 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         // 1st line support: unlimited access, or else a direct
                                         // grant and/or operator groups. A cross marks an operator
                                         // with none of these.
                                         if (row.EnableIncidentManagement && row.IsOperator)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 411 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             // When Incident1stLineSupportNoLimit is set, only the
                                             // universal-access icon is shown and no direct grant
                                             // or group is listed.
                                             if (row.Incident1stLineSupportNoLimit)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 23717), Tuple.Create("\"", 23781)
, Tuple.Create(Tuple.Create("", 23725), Tuple.Create("fas", 23725), true)
, Tuple.Create(Tuple.Create(" ", 23728), Tuple.Create("fa-universal-access", 23729), true)
, Tuple.Create(Tuple.Create(" ", 23749), Tuple.Create("green", 23750), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 23781), Tuple.Create("\"", 23781)
, Tuple.Create(Tuple.Create("", 23789), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 23789), false)
);

WriteLiteral("></i>\r\n");

            
            #line 413 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 416 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 if (row.Incident1stLineSupportIndividual)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 24082), Tuple.Create("\"", 24142)
, Tuple.Create(Tuple.Create("", 24090), Tuple.Create("fas", 24090), true)
, Tuple.Create(Tuple.Create(" ", 24093), Tuple.Create("fa-user", 24094), true)
, Tuple.Create(Tuple.Create(" ", 24101), Tuple.Create("green", 24102), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 24082), Tuple.Create("\"", 24142)
, Tuple.Create(Tuple.Create("", 24090), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 24090), false)
);

WriteLiteral("></i> ");

            
            #line 417 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                
            
            #line default
            #line hidden
            
            #line 418 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 // Each item is a service-to-operator-group link
                                                 // record. The label and colour come from its
                                                 // OperatorGroup navigation property, while the link
                                                 // id uses OperatorGroupId directly.
                                                 foreach (ServiceOperatorGroup incOperatorGroup in row.Incident1stLineSupportOperatorGroups)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <div>\r\n            " +
"                                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 24446), Tuple.Create("\"", 24487)
, Tuple.Create(Tuple.Create("", 24454), Tuple.Create("color:", 24454), true)
, Tuple.Create(Tuple.Create("", 24460), Tuple.Create<System.Object, System.Int32>(incOperatorGroup.OperatorGroup.Color
, 24460), false)
, Tuple.Create(Tuple.Create("", 24486), Tuple.Create(";", 24486), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 24488), Tuple.Create("\"", 24534)
, Tuple.Create(Tuple.Create("", 24496), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 24496), false)
);

WriteLiteral("></i>\r\n");

            
            #line 420 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                         if (Model.LoggedUser.IsAdministrator)
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 422 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       // Operator group link for administrators, with area
                                                       // set to an empty string so the URL points outside
                                                       // the admin area this page runs in.
                                                       Write(Html.ActionLink(incOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = incOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 422 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                                        }
                                                        else
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 425 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(incOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 425 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                            
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                </div>\r\n");

            
            #line 427 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                            // Cross shown only when 1st line support has no
                                            // unlimited flag, no direct grant and no groups. It
                                            // stays hidden after the unlimited branch because its
                                            // first term is then false.
                                            if (!row.Incident1stLineSupportNoLimit && !row.Incident1stLineSupportIndividual && !row.Incident1stLineSupportOperatorGroups.Any())
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 25614), Tuple.Create("\"", 25670)
, Tuple.Create(Tuple.Create("", 25622), Tuple.Create("fas", 25622), true)
, Tuple.Create(Tuple.Create(" ", 25625), Tuple.Create("fa-times", 25626), true)
, Tuple.Create(Tuple.Create(" ", 25634), Tuple.Create("denied", 25635), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 25614), Tuple.Create("\"", 25670)
, Tuple.Create(Tuple.Create("", 25622), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 25622), false)
);

WriteLiteral("></i>\r\n");

            
            #line 429 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
// Dash written when incident management is off for the service or the row's user is not an
// operator, so the cell does not read as a denial.
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 432 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral(">\r\n                                    <!-- Incident solving 2nd" +
" line support -->\r\n");

            
            #line 435 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 435 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         // 2nd line support needs one more condition,
                                         // Incident2ndLineSupportEnabled. Without it the cell
                                         // shows a dash even for an operator on an enabled
                                         // service.
                                         if (row.EnableIncidentManagement && row.IsOperator && row.Incident2ndLineSupportEnabled)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 437 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if(row.Incident2ndLineSupportNoLimit)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 26477), Tuple.Create("\"", 26541)
, Tuple.Create(Tuple.Create("", 26485), Tuple.Create("fas", 26485), true)
, Tuple.Create(Tuple.Create(" ", 26488), Tuple.Create("fa-universal-access", 26489), true)
, Tuple.Create(Tuple.Create(" ", 26509), Tuple.Create("green", 26510), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 26541), Tuple.Create("\"", 26541)
, Tuple.Create(Tuple.Create("", 26549), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 26549), false)
);

WriteLiteral("></i>\r\n");

            
            #line 439 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 442 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 if (row.Incident2ndLineSupportIndividual)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 26842), Tuple.Create("\"", 26902)
, Tuple.Create(Tuple.Create("", 26850), Tuple.Create("fas", 26850), true)
, Tuple.Create(Tuple.Create(" ", 26853), Tuple.Create("fa-user", 26854), true)
, Tuple.Create(Tuple.Create(" ", 26861), Tuple.Create("green", 26862), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 26842), Tuple.Create("\"", 26902)
, Tuple.Create(Tuple.Create("", 26850), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 26850), false)
);

WriteLiteral("></i> ");

            
            #line 443 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                
            
            #line default
            #line hidden
            
            #line 444 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 foreach (ServiceOperatorGroup incOperatorGroup in row.Incident2ndLineSupportOperatorGroups)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <div>\r\n            " +
"                                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 27206), Tuple.Create("\"", 27247)
, Tuple.Create(Tuple.Create("", 27214), Tuple.Create("color:", 27214), true)
, Tuple.Create(Tuple.Create("", 27220), Tuple.Create<System.Object, System.Int32>(incOperatorGroup.OperatorGroup.Color
, 27220), false)
, Tuple.Create(Tuple.Create("", 27246), Tuple.Create(";", 27246), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 27248), Tuple.Create("\"", 27294)
, Tuple.Create(Tuple.Create("", 27256), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 27256), false)
);

WriteLiteral("></i>\r\n");

            
            #line 446 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                         if (Model.LoggedUser.IsAdministrator)
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 448 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(Html.ActionLink(incOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = incOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 448 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                                        }
                                                        else
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 451 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(incOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 451 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                            
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                </div>\r\n");

            
            #line 453 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                            // Cross for an operator who has the 2nd line enabled
                                            // but no unlimited flag, no direct grant and no group
                                            // for it.
                                            if (
                                              !row.Incident2ndLineSupportNoLimit && 
                                              !row.Incident2ndLineSupportIndividual && 
                                              !row.Incident2ndLineSupportOperatorGroups.Any())
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 28374), Tuple.Create("\"", 28430)
, Tuple.Create(Tuple.Create("", 28382), Tuple.Create("fas", 28382), true)
, Tuple.Create(Tuple.Create(" ", 28385), Tuple.Create("fa-times", 28386), true)
, Tuple.Create(Tuple.Create(" ", 28394), Tuple.Create("denied", 28395), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 28374), Tuple.Create("\"", 28430)
, Tuple.Create(Tuple.Create("", 28382), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 28382), false)
);

WriteLiteral("></i>\r\n");

            
            #line 460 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 463 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral(">\r\n                                    <!-- Incident solving re" +
"adonly -->\r\n");

            
            #line 466 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 466 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         // The view-only cell is chosen by
                                         // Incident1stLineSupportReadonlyAccessMode, with one
                                         // branch for each of AllOperators, Listed and NoOthers. A
                                         // mode other than these three writes nothing into the
                                         // cell.
                                         if (row.EnableIncidentManagement && row.IsOperator)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 468 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             // AllOperators shows the unlimited icon alone; no
                                             // individual or group grants are listed for this
                                             // mode.
                                             if (row.Incident1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 29284), Tuple.Create("\"", 29348)
, Tuple.Create(Tuple.Create("", 29292), Tuple.Create("fas", 29292), true)
, Tuple.Create(Tuple.Create(" ", 29295), Tuple.Create("fa-universal-access", 29296), true)
, Tuple.Create(Tuple.Create(" ", 29316), Tuple.Create("green", 29317), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 29348), Tuple.Create("\"", 29348)
, Tuple.Create(Tuple.Create("", 29356), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 29356), false)
);

WriteLiteral("></i>\r\n");

            
            #line 470 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else if (row.Incident1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.Listed)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 472 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 // Listed shows the direct read-only grant and the
                                                 // read-only operator groups, using the same icon and
                                                 // link layout as the support cells.
                                                 if (row.Incident1stLineSupportReadonlyIndividual)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 29782), Tuple.Create("\"", 29842)
, Tuple.Create(Tuple.Create("", 29790), Tuple.Create("fas", 29790), true)
, Tuple.Create(Tuple.Create(" ", 29793), Tuple.Create("fa-user", 29794), true)
, Tuple.Create(Tuple.Create(" ", 29801), Tuple.Create("green", 29802), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 29782), Tuple.Create("\"", 29842)
, Tuple.Create(Tuple.Create("", 29790), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 29790), false)
);

WriteLiteral("></i> ");

            
            #line 473 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                
            
            #line default
            #line hidden
            
            #line 474 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 foreach (ServiceOperatorGroup incOperatorGroup in row.Incident1stLineSupportReadonlyOperatorGroups)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <div>\r\n            " +
"                                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 30154), Tuple.Create("\"", 30195)
, Tuple.Create(Tuple.Create("", 30162), Tuple.Create("color:", 30162), true)
, Tuple.Create(Tuple.Create("", 30168), Tuple.Create<System.Object, System.Int32>(incOperatorGroup.OperatorGroup.Color
, 30168), false)
, Tuple.Create(Tuple.Create("", 30194), Tuple.Create(";", 30194), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 30196), Tuple.Create("\"", 30242)
, Tuple.Create(Tuple.Create("", 30204), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 30204), false)
);

WriteLiteral("></i>\r\n");

            
            #line 476 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                         if (Model.LoggedUser.IsAdministrator)
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 478 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(Html.ActionLink(incOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = incOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 478 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                                        }
                                                        else
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 481 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(incOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 481 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                            
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                </div>\r\n");

            
            #line 483 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                // Under Listed, a cross appears when there is
                                                // neither a direct read-only grant nor a read-only
                                                // group. There is no unlimited flag to test in this
                                                // mode.
                                                if (
                                                  !row.Incident1stLineSupportReadonlyIndividual && 
                                                  !row.Incident1stLineSupportReadonlyOperatorGroups.Any())
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 31267), Tuple.Create("\"", 31323)
, Tuple.Create(Tuple.Create("", 31275), Tuple.Create("fas", 31275), true)
, Tuple.Create(Tuple.Create(" ", 31278), Tuple.Create("fa-times", 31279), true)
, Tuple.Create(Tuple.Create(" ", 31287), Tuple.Create("denied", 31288), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 31267), Tuple.Create("\"", 31323)
, Tuple.Create(Tuple.Create("", 31275), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 31275), false)
);

WriteLiteral("></i>\r\n");

            
            #line 486 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                            else if (row.Incident1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.NoOthers)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 488 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 // Under NoOthers, the user gets a cross unless they
                                                 // already have unlimited 1st line support, in which
                                                 // case a dash is shown. Example: NoOthers with
                                                 // Incident1stLineSupportNoLimit true shows a dash;
                                                 // the same mode with it false shows the cross.
                                                 if (!row.Incident1stLineSupportNoLimit)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 31847), Tuple.Create("\"", 31903)
, Tuple.Create(Tuple.Create("", 31855), Tuple.Create("fas", 31855), true)
, Tuple.Create(Tuple.Create(" ", 31858), Tuple.Create("fa-times", 31859), true)
, Tuple.Create(Tuple.Create(" ", 31867), Tuple.Create("denied", 31868), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 31847), Tuple.Create("\"", 31903)
, Tuple.Create(Tuple.Create("", 31855), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 31855), false)
);

WriteLiteral("></i>\r\n");

            
            #line 490 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                else
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                ");

WriteLiteral("-\r\n");

            
            #line 493 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 497 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral(">\r\n                                    <!-- Incident manager -->" +
"\r\n");

            
            #line 500 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 500 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         if (row.EnableIncidentManagement && row.IsOperator)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 502 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             // Manager cell: a user-tie icon when IncidentManager
                                             // is set, with the localized individually text as
                                             // tooltip; otherwise a cross. It shows a dash, like
                                             // the other role cells, for non-operators or a
                                             // disabled service.
                                             if (row.IncidentManager)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 32880), Tuple.Create("\"", 32940)
, Tuple.Create(Tuple.Create("", 32888), Tuple.Create("fas", 32888), true)
, Tuple.Create(Tuple.Create(" ", 32891), Tuple.Create("fa-user-tie", 32892), true)
, Tuple.Create(Tuple.Create(" ", 32903), Tuple.Create("green", 32904), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 32880), Tuple.Create("\"", 32940)
, Tuple.Create(Tuple.Create("", 32888), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 32888), false)
);

WriteLiteral("></i>\r\n");

            
            #line 504 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 33154), Tuple.Create("\"", 33210)
, Tuple.Create(Tuple.Create("", 33162), Tuple.Create("fas", 33162), true)
, Tuple.Create(Tuple.Create(" ", 33165), Tuple.Create("fa-times", 33166), true)
, Tuple.Create(Tuple.Create(" ", 33174), Tuple.Create("denied", 33175), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 33154), Tuple.Create("\"", 33210)
, Tuple.Create(Tuple.Create("", 33162), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 33162), false)
);

WriteLiteral("></i>\r\n");

            
            #line 506 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 509 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

            
            #line 511 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 514 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 514 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // Service request body cells follow the incident cells exactly, with
                         // bg-req colouring and the ServiceRequest* and EnableRequestFulfilment
                         // fields in place of the incident ones.
                         if (RequestorConfig.loadedConfig.AllowServiceRequests)
                        {
                            
            
            #line default
            #line hidden
            
            #line 516 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                             // Per-row fulfilment toggle, present only without a service filter,
                             // matching the service request toggle header.
                             if (Model.FilterServiceId == null)
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 33829), Tuple.Create("\"", 33909)
, Tuple.Create(Tuple.Create("", 33837), Tuple.Create("fas", 33837), true)
, Tuple.Create(Tuple.Create(" ", 33840), Tuple.Create("fa-toggle-", 33841), true)
, Tuple.Create(Tuple.Create("", 33851), Tuple.Create<System.Object, System.Int32>(row.EnableRequestFulfilment ? "on green" : "off denied"
, 33851), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 33910), Tuple.Create("\"", 34021)
, Tuple.Create(Tuple.Create("", 33918), Tuple.Create<System.Object, System.Int32>(row.EnableRequestFulfilment ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig
, 33918), false)
);

WriteLiteral("></i></td>\r\n");

            
            #line 518 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }

            
            #line default
            #line hidden
            
            #line 519 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                              
                                 // The four service request role cells appear only with
                                 // ShowOperatorStuff, in the header's order: 1st line, 2nd line,
                                 // view-only, manager.
                                 if (Model.ShowOperatorStuff)
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral(">\r\n                                    <!-- ServiceRequest solvi" +
"ng 1st line support -->\r\n");

            
            #line 522 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 522 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         // 1st line support for service requests: a dash unless
                                         // fulfilment is enabled and the user is an operator, then
                                         // unlimited, or a direct grant and/or operator groups.
                                         if (row.EnableRequestFulfilment && row.IsOperator)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 524 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if (row.ServiceRequest1stLineSupportNoLimit)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 34643), Tuple.Create("\"", 34707)
, Tuple.Create(Tuple.Create("", 34651), Tuple.Create("fas", 34651), true)
, Tuple.Create(Tuple.Create(" ", 34654), Tuple.Create("fa-universal-access", 34655), true)
, Tuple.Create(Tuple.Create(" ", 34675), Tuple.Create("green", 34676), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 34707), Tuple.Create("\"", 34707)
, Tuple.Create(Tuple.Create("", 34715), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 34715), false)
);

WriteLiteral("></i>\r\n");

            
            #line 526 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 529 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 if (row.ServiceRequest1stLineSupportIndividual)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 35014), Tuple.Create("\"", 35074)
, Tuple.Create(Tuple.Create("", 35022), Tuple.Create("fas", 35022), true)
, Tuple.Create(Tuple.Create(" ", 35025), Tuple.Create("fa-user", 35026), true)
, Tuple.Create(Tuple.Create(" ", 35033), Tuple.Create("green", 35034), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 35014), Tuple.Create("\"", 35074)
, Tuple.Create(Tuple.Create("", 35022), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 35022), false)
);

WriteLiteral("></i> ");

            
            #line 530 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                
            
            #line default
            #line hidden
            
            #line 531 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 // One line per operator group granting 1st line
                                                 // service request support, with the group-coloured
                                                 // icon and an admin-only link.
                                                 foreach (ServiceOperatorGroup svdOperatorGroup in row.ServiceRequest1stLineSupportOperatorGroups)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <div>\r\n            " +
"                                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 35384), Tuple.Create("\"", 35425)
, Tuple.Create(Tuple.Create("", 35392), Tuple.Create("color:", 35392), true)
, Tuple.Create(Tuple.Create("", 35398), Tuple.Create<System.Object, System.Int32>(svdOperatorGroup.OperatorGroup.Color
, 35398), false)
, Tuple.Create(Tuple.Create("", 35424), Tuple.Create(";", 35424), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 35426), Tuple.Create("\"", 35472)
, Tuple.Create(Tuple.Create("", 35434), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 35434), false)
);

WriteLiteral("></i>\r\n");

            
            #line 533 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                         if (Model.LoggedUser.IsAdministrator)
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 535 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(Html.ActionLink(svdOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = svdOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 535 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                                        }
                                                        else
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 538 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(svdOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 538 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                              
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                </div>\r\n");

            
            #line 540 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                            // Cross when service request 1st line support has no
                                            // unlimited flag, direct grant or group.
                                            if (
                                              !row.ServiceRequest1stLineSupportNoLimit && 
                                              !row.ServiceRequest1stLineSupportIndividual && 
                                              !row.ServiceRequest1stLineSupportOperatorGroups.Any())
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 36568), Tuple.Create("\"", 36624)
, Tuple.Create(Tuple.Create("", 36576), Tuple.Create("fas", 36576), true)
, Tuple.Create(Tuple.Create(" ", 36579), Tuple.Create("fa-times", 36580), true)
, Tuple.Create(Tuple.Create(" ", 36588), Tuple.Create("denied", 36589), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 36568), Tuple.Create("\"", 36624)
, Tuple.Create(Tuple.Create("", 36576), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 36576), false)
);

WriteLiteral("></i>\r\n");

            
            #line 547 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 550 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral(">\r\n                                    <!-- ServiceRequest solvi" +
"ng 2nd line support -->\r\n");

            
            #line 553 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 553 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         // 2nd line service request support also needs
                                         // ServiceRequest2ndLineSupportEnabled; otherwise a dash
                                         // is written.
                                         if (row.EnableRequestFulfilment && row.IsOperator && row.ServiceRequest2ndLineSupportEnabled)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 555 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if(row.ServiceRequest2ndLineSupportNoLimit)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 37448), Tuple.Create("\"", 37512)
, Tuple.Create(Tuple.Create("", 37456), Tuple.Create("fas", 37456), true)
, Tuple.Create(Tuple.Create(" ", 37459), Tuple.Create("fa-universal-access", 37460), true)
, Tuple.Create(Tuple.Create(" ", 37480), Tuple.Create("green", 37481), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 37512), Tuple.Create("\"", 37512)
, Tuple.Create(Tuple.Create("", 37520), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 37520), false)
);

WriteLiteral("></i>\r\n");

            
            #line 557 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 560 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 if (row.ServiceRequest2ndLineSupportIndividual)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 37819), Tuple.Create("\"", 37879)
, Tuple.Create(Tuple.Create("", 37827), Tuple.Create("fas", 37827), true)
, Tuple.Create(Tuple.Create(" ", 37830), Tuple.Create("fa-user", 37831), true)
, Tuple.Create(Tuple.Create(" ", 37838), Tuple.Create("green", 37839), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 37819), Tuple.Create("\"", 37879)
, Tuple.Create(Tuple.Create("", 37827), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 37827), false)
);

WriteLiteral("></i> ");

            
            #line 561 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                
            
            #line default
            #line hidden
            
            #line 562 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 foreach (ServiceOperatorGroup svdOperatorGroup in row.ServiceRequest2ndLineSupportOperatorGroups)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <div>\r\n            " +
"                                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 38189), Tuple.Create("\"", 38230)
, Tuple.Create(Tuple.Create("", 38197), Tuple.Create("color:", 38197), true)
, Tuple.Create(Tuple.Create("", 38203), Tuple.Create<System.Object, System.Int32>(svdOperatorGroup.OperatorGroup.Color
, 38203), false)
, Tuple.Create(Tuple.Create("", 38229), Tuple.Create(";", 38229), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 38231), Tuple.Create("\"", 38277)
, Tuple.Create(Tuple.Create("", 38239), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 38239), false)
);

WriteLiteral("></i>\r\n");

            
            #line 564 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                         if (Model.LoggedUser.IsAdministrator)
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 566 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(Html.ActionLink(svdOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = svdOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 566 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                                        }
                                                        else
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 569 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(svdOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 569 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                              
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                </div>\r\n");

            
            #line 571 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                            // Cross for an operator who has service request 2nd
                                            // line enabled but is granted nothing in it.
                                            if (
                                              !row.ServiceRequest2ndLineSupportNoLimit && 
                                              !row.ServiceRequest2ndLineSupportIndividual && 
                                              !row.ServiceRequest2ndLineSupportOperatorGroups.Any())
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 39373), Tuple.Create("\"", 39429)
, Tuple.Create(Tuple.Create("", 39381), Tuple.Create("fas", 39381), true)
, Tuple.Create(Tuple.Create(" ", 39384), Tuple.Create("fa-times", 39385), true)
, Tuple.Create(Tuple.Create(" ", 39393), Tuple.Create("denied", 39394), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 39373), Tuple.Create("\"", 39429)
, Tuple.Create(Tuple.Create("", 39381), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 39381), false)
);

WriteLiteral("></i>\r\n");

            
            #line 579 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 582 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral(">\r\n                                    <!-- ServiceRequest solvi" +
"ng readonly -->\r\n");

            
            #line 585 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 585 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         if (row.EnableRequestFulfilment && row.IsOperator)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 587 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             // The view-only cell for service requests is chosen
                                             // by ServiceRequest1stLineSupportReadonlyAccessMode,
                                             // with the same three branches as for incidents.
                                             if (row.ServiceRequest1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 40294), Tuple.Create("\"", 40358)
, Tuple.Create(Tuple.Create("", 40302), Tuple.Create("fas", 40302), true)
, Tuple.Create(Tuple.Create(" ", 40305), Tuple.Create("fa-universal-access", 40306), true)
, Tuple.Create(Tuple.Create(" ", 40326), Tuple.Create("green", 40327), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 40358), Tuple.Create("\"", 40358)
, Tuple.Create(Tuple.Create("", 40366), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 40366), false)
);

WriteLiteral("></i>\r\n");

            
            #line 589 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else if (row.ServiceRequest1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.Listed)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 591 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 if (row.ServiceRequest1stLineSupportReadonlyIndividual)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 40804), Tuple.Create("\"", 40864)
, Tuple.Create(Tuple.Create("", 40812), Tuple.Create("fas", 40812), true)
, Tuple.Create(Tuple.Create(" ", 40815), Tuple.Create("fa-user", 40816), true)
, Tuple.Create(Tuple.Create(" ", 40823), Tuple.Create("green", 40824), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 40804), Tuple.Create("\"", 40864)
, Tuple.Create(Tuple.Create("", 40812), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 40812), false)
);

WriteLiteral("></i> ");

            
            #line 592 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                
            
            #line default
            #line hidden
            
            #line 593 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 // Read-only operator groups under the Listed mode,
                                                 // drawn like the support group lines.
                                                 foreach (ServiceOperatorGroup svdOperatorGroup in row.ServiceRequest1stLineSupportReadonlyOperatorGroups)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <div>\r\n            " +
"                                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 41182), Tuple.Create("\"", 41223)
, Tuple.Create(Tuple.Create("", 41190), Tuple.Create("color:", 41190), true)
, Tuple.Create(Tuple.Create("", 41196), Tuple.Create<System.Object, System.Int32>(svdOperatorGroup.OperatorGroup.Color
, 41196), false)
, Tuple.Create(Tuple.Create("", 41222), Tuple.Create(";", 41222), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 41224), Tuple.Create("\"", 41270)
, Tuple.Create(Tuple.Create("", 41232), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 41232), false)
);

WriteLiteral("></i>\r\n");

            
            #line 595 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                         if (Model.LoggedUser.IsAdministrator)
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 597 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(Html.ActionLink(svdOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = svdOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 597 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                                        }
                                                        else
                                                        {
                                                            
            
            #line default
            #line hidden
            
            #line 600 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                       Write(svdOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 600 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                              
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                </div>\r\n");

            
            #line 602 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                // Cross under Listed when neither a direct read-only
                                                // grant nor a read-only group exists.
                                                if (
                                                  !row.ServiceRequest1stLineSupportReadonlyIndividual && 
                                                  !row.ServiceRequest1stLineSupportReadonlyOperatorGroups.Any())
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 42291), Tuple.Create("\"", 42347)
, Tuple.Create(Tuple.Create("", 42299), Tuple.Create("fas", 42299), true)
, Tuple.Create(Tuple.Create(" ", 42302), Tuple.Create("fa-times", 42303), true)
, Tuple.Create(Tuple.Create(" ", 42311), Tuple.Create("denied", 42312), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 42291), Tuple.Create("\"", 42347)
, Tuple.Create(Tuple.Create("", 42299), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 42299), false)
);

WriteLiteral("></i>\r\n");

            
            #line 605 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                            else if (row.ServiceRequest1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.NoOthers)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 607 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                 // NoOthers gives a cross unless
                                                 // ServiceRequest1stLineSupportNoLimit is set, which
                                                 // shows a dash instead.
                                                 if (!row.ServiceRequest1stLineSupportNoLimit)
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 42883), Tuple.Create("\"", 42939)
, Tuple.Create(Tuple.Create("", 42891), Tuple.Create("fas", 42891), true)
, Tuple.Create(Tuple.Create(" ", 42894), Tuple.Create("fa-times", 42895), true)
, Tuple.Create(Tuple.Create(" ", 42903), Tuple.Create("denied", 42904), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 42883), Tuple.Create("\"", 42939)
, Tuple.Create(Tuple.Create("", 42891), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 42891), false)
);

WriteLiteral("></i>\r\n");

            
            #line 609 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                                else
                                                {
                                                
            
            #line default
            #line hidden
WriteLiteral("                                                ");

WriteLiteral("-\r\n");

            
            #line 612 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                }
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 616 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral(">\r\n                                    <!-- ServiceRequest manag" +
"er -->\r\n");

            
            #line 619 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        
            
            #line default
            #line hidden
            
            #line 619 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         if (row.EnableRequestFulfilment && row.IsOperator)
                                        {
                                            
            
            #line default
            #line hidden
            
            #line 621 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             // Service request manager: a user-tie icon when
                                             // ServiceRequestManager is set, otherwise a cross.
                                             if (row.ServiceRequestManager)
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 43927), Tuple.Create("\"", 43987)
, Tuple.Create(Tuple.Create("", 43935), Tuple.Create("fas", 43935), true)
, Tuple.Create(Tuple.Create(" ", 43938), Tuple.Create("fa-user-tie", 43939), true)
, Tuple.Create(Tuple.Create(" ", 43950), Tuple.Create("green", 43951), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 43927), Tuple.Create("\"", 43987)
, Tuple.Create(Tuple.Create("", 43935), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 43935), false)
);

WriteLiteral("></i>\r\n");

            
            #line 623 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                            else
                                            {
                                            
            
            #line default
            #line hidden
WriteLiteral("                                            <i");

WriteAttribute("class", Tuple.Create(" class=\"", 44201), Tuple.Create("\"", 44257)
, Tuple.Create(Tuple.Create("", 44209), Tuple.Create("fas", 44209), true)
, Tuple.Create(Tuple.Create(" ", 44212), Tuple.Create("fa-times", 44213), true)
, Tuple.Create(Tuple.Create(" ", 44221), Tuple.Create("denied", 44222), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 44201), Tuple.Create("\"", 44257)
, Tuple.Create(Tuple.Create("", 44209), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 44209), false)
);

WriteLiteral("></i>\r\n");

            
            #line 625 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                            }
                                        }
                                        else
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("-\r\n");

            
            #line 628 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

            
            #line 630 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 633 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 633 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // Problem cells need both AllowProblems and ShowOperatorStuff, the same
                         // pair the header tests. There are three cells (toggle, support,
                         // manager), or two when a service filter drops the toggle.
                         if (RequestorConfig.loadedConfig.AllowProblems && Model.ShowOperatorStuff)
                        {
                            
            
            #line default
            #line hidden
            
            #line 635 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                             // Per-row problem management toggle, only without a service filter,
                             // drawn in bg-pro cells.
                             if (Model.FilterServiceId == null)
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-pro\"");

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 44896), Tuple.Create("\"", 44976)
, Tuple.Create(Tuple.Create("", 44904), Tuple.Create("fas", 44904), true)
, Tuple.Create(Tuple.Create(" ", 44907), Tuple.Create("fa-toggle-", 44908), true)
, Tuple.Create(Tuple.Create("", 44918), Tuple.Create<System.Object, System.Int32>(row.EnableProblemManagement ? "on green" : "off denied"
, 44918), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 44977), Tuple.Create("\"", 45088)
, Tuple.Create(Tuple.Create("", 44985), Tuple.Create<System.Object, System.Int32>(row.EnableProblemManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig
, 44985), false)
);

WriteLiteral("></i></td>\r\n");

            
            #line 637 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-pro\"");

WriteLiteral(">\r\n                                <!-- Problem solving support -" +
"->\r\n");

            
            #line 639 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                
            
            #line default
            #line hidden
            
            #line 639 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 // Problem support has a single level with no 1st or 2nd line
                                 // split: unlimited, or else a direct grant and/or operator
                                 // groups, for operators on services with problem management
                                 // enabled.
                                 if (row.EnableProblemManagement && row.IsOperator)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 641 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                     if (row.ProblemSupportNoLimit)
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 45563), Tuple.Create("\"", 45627)
, Tuple.Create(Tuple.Create("", 45571), Tuple.Create("fas", 45571), true)
, Tuple.Create(Tuple.Create(" ", 45574), Tuple.Create("fa-universal-access", 45575), true)
, Tuple.Create(Tuple.Create(" ", 45595), Tuple.Create("green", 45596), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 45627), Tuple.Create("\"", 45627)
, Tuple.Create(Tuple.Create("", 45635), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 45635), false)
);

WriteLiteral("></i>\r\n");

            
            #line 643 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 646 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         if (row.ProblemSupportIndividual)
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 45900), Tuple.Create("\"", 45960)
, Tuple.Create(Tuple.Create("", 45908), Tuple.Create("fas", 45908), true)
, Tuple.Create(Tuple.Create(" ", 45911), Tuple.Create("fa-user", 45912), true)
, Tuple.Create(Tuple.Create(" ", 45919), Tuple.Create("green", 45920), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 45900), Tuple.Create("\"", 45960)
, Tuple.Create(Tuple.Create("", 45908), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 45908), false)
);

WriteLiteral("></i> ");

            
            #line 647 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }
                                        
            
            #line default
            #line hidden
            
            #line 648 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         // One line per operator group granting problem support,
                                         // with the group's colour and an administrator-only edit
                                         // link.
                                         foreach (ServiceOperatorGroup svdOperatorGroup in row.ProblemSupportOperatorGroups)
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                            <div>\r\n                        " +
"                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 46240), Tuple.Create("\"", 46281)
, Tuple.Create(Tuple.Create("", 46248), Tuple.Create("color:", 46248), true)
, Tuple.Create(Tuple.Create("", 46254), Tuple.Create<System.Object, System.Int32>(svdOperatorGroup.OperatorGroup.Color
, 46254), false)
, Tuple.Create(Tuple.Create("", 46280), Tuple.Create(";", 46280), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 46282), Tuple.Create("\"", 46328)
, Tuple.Create(Tuple.Create("", 46290), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 46290), false)
);

WriteLiteral("></i>\r\n");

            
            #line 650 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if (Model.LoggedUser.IsAdministrator)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 652 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(Html.ActionLink(svdOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = svdOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 652 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 655 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(svdOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 655 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                              
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                            </div>\r\n");

            
            #line 657 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }
                                    }
                                    // Cross for an operator who has no unlimited, direct or group
                                    // problem support.
                                    if (
                                      !row.ProblemSupportNoLimit && 
                                      !row.ProblemSupportIndividual && 
                                      !row.ProblemSupportOperatorGroups.Any())
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 47326), Tuple.Create("\"", 47382)
, Tuple.Create(Tuple.Create("", 47334), Tuple.Create("fas", 47334), true)
, Tuple.Create(Tuple.Create(" ", 47337), Tuple.Create("fa-times", 47338), true)
, Tuple.Create(Tuple.Create(" ", 47346), Tuple.Create("denied", 47347), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 47326), Tuple.Create("\"", 47382)
, Tuple.Create(Tuple.Create("", 47334), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 47334), false)
);

WriteLiteral("></i>\r\n");

            
            #line 663 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                }
                                else
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 666 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-pro\"");

WriteLiteral(">\r\n                                <!-- Problem manager -->\r\n");

            
            #line 669 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                
            
            #line default
            #line hidden
            
            #line 669 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 if (row.EnableProblemManagement && row.IsOperator)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 671 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                     // Problem manager cell: a user-tie icon when ProblemManager
                                     // is set, otherwise a cross; a dash for non-operators or
                                     // disabled problem management.
                                     if (row.ProblemManager)
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 48054), Tuple.Create("\"", 48114)
, Tuple.Create(Tuple.Create("", 48062), Tuple.Create("fas", 48062), true)
, Tuple.Create(Tuple.Create(" ", 48065), Tuple.Create("fa-user-tie", 48066), true)
, Tuple.Create(Tuple.Create(" ", 48077), Tuple.Create("green", 48078), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 48054), Tuple.Create("\"", 48114)
, Tuple.Create(Tuple.Create("", 48062), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 48062), false)
);

WriteLiteral("></i>\r\n");

            
            #line 673 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                    else
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 48312), Tuple.Create("\"", 48368)
, Tuple.Create(Tuple.Create("", 48320), Tuple.Create("fas", 48320), true)
, Tuple.Create(Tuple.Create(" ", 48323), Tuple.Create("fa-times", 48324), true)
, Tuple.Create(Tuple.Create(" ", 48332), Tuple.Create("denied", 48333), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 48312), Tuple.Create("\"", 48368)
, Tuple.Create(Tuple.Create("", 48320), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 48320), false)
);

WriteLiteral("></i>\r\n");

            
            #line 677 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                }
                                else
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 680 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 682 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 685 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        
            
            #line default
            #line hidden
            
            #line 685 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                         // Change cells mirror the problem cells: the same conditions, three cells
                         // or two with a filter, coloured with bg-chg.
                         if (RequestorConfig.loadedConfig.AllowChanges && Model.ShowOperatorStuff)
                        {
                            
            
            #line default
            #line hidden
            
            #line 687 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                             // Per-row change management toggle, written only without a service
                             // filter.
                             if(Model.FilterServiceId == null)
                            {
                            
            
            #line default
            #line hidden
WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-chg\"");

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 48947), Tuple.Create("\"", 49026)
, Tuple.Create(Tuple.Create("", 48955), Tuple.Create("fas", 48955), true)
, Tuple.Create(Tuple.Create(" ", 48958), Tuple.Create("fa-toggle-", 48959), true)
, Tuple.Create(Tuple.Create("", 48969), Tuple.Create<System.Object, System.Int32>(row.EnableChangeManagement ? "on green" : "off denied"
, 48969), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 49027), Tuple.Create("\"", 49137)
, Tuple.Create(Tuple.Create("", 49035), Tuple.Create<System.Object, System.Int32>(row.EnableChangeManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig
, 49035), false)
);

WriteLiteral("></i></td>\r\n");

            
            #line 689 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-chg\"");

WriteLiteral(">\r\n                                <!-- Change solving support -->" +
"\r\n");

            
            #line 691 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                
            
            #line default
            #line hidden
            
            #line 691 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 // Change support: unlimited, or else a direct grant and/or
                                 // operator groups, shown only for operators on services with
                                 // change management enabled.
                                 if (row.EnableChangeManagement && row.IsOperator)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 693 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                     if (row.ChangeSupportNoLimit)
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 49609), Tuple.Create("\"", 49673)
, Tuple.Create(Tuple.Create("", 49617), Tuple.Create("fas", 49617), true)
, Tuple.Create(Tuple.Create(" ", 49620), Tuple.Create("fa-universal-access", 49621), true)
, Tuple.Create(Tuple.Create(" ", 49641), Tuple.Create("green", 49642), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 49673), Tuple.Create("\"", 49673)
, Tuple.Create(Tuple.Create("", 49681), Tuple.Create<System.Object, System.Int32>(LocalResources.notLimitedAccess
, 49681), false)
);

WriteLiteral("></i>\r\n");

            
            #line 695 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 698 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         if (row.ChangeSupportIndividual)
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 49945), Tuple.Create("\"", 50005)
, Tuple.Create(Tuple.Create("", 49953), Tuple.Create("fas", 49953), true)
, Tuple.Create(Tuple.Create(" ", 49956), Tuple.Create("fa-user", 49957), true)
, Tuple.Create(Tuple.Create(" ", 49964), Tuple.Create("green", 49965), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 49945), Tuple.Create("\"", 50005)
, Tuple.Create(Tuple.Create("", 49953), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 49953), false)
);

WriteLiteral("></i> ");

            
            #line 699 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }
                                        
            
            #line default
            #line hidden
            
            #line 700 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                         // Operator groups granting change support, one line each,
                                         // with the group's colour and an admin-only edit link.
                                         foreach (ServiceOperatorGroup svdOperatorGroup in row.ChangeSupportOperatorGroups)
                                        {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                            <div>\r\n                        " +
"                        <i class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 50284), Tuple.Create("\"", 50325)
, Tuple.Create(Tuple.Create("", 50292), Tuple.Create("color:", 50292), true)
, Tuple.Create(Tuple.Create("", 50298), Tuple.Create<System.Object, System.Int32>(svdOperatorGroup.OperatorGroup.Color
, 50298), false)
, Tuple.Create(Tuple.Create("", 50324), Tuple.Create(";", 50324), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 50326), Tuple.Create("\"", 50372)
, Tuple.Create(Tuple.Create("", 50334), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
, 50334), false)
);

WriteLiteral("></i>\r\n");

            
            #line 702 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                             if (Model.LoggedUser.IsAdministrator)
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 704 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(Html.ActionLink(svdOperatorGroup.OperatorGroup.Name, "Edit", "OperatorGroups", new { area = "", id = svdOperatorGroup.OperatorGroupId }, null));

            
            #line default
            
            #line 704 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                                                                                                              
                                            }
                                            else
                                            {
                                                
            
            #line default
            #line hidden
            
            #line 707 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                           Write(svdOperatorGroup.OperatorGroup.Name);

            
            #line default
            #line hidden
            
            #line 707 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                                              
                                            }

            
            #line default
            #line hidden
WriteLiteral("                                            </div>\r\n");

            
            #line 709 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                        }
                                    }
                                    // Cross for an operator with no unlimited, direct or group
                                    // change support.
                                    if (
                                      !row.ChangeSupportNoLimit && 
                                      !row.ChangeSupportIndividual && 
                                      !row.ChangeSupportOperatorGroups.Any())
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 51367), Tuple.Create("\"", 51423)
, Tuple.Create(Tuple.Create("", 51375), Tuple.Create("fas", 51375), true)
, Tuple.Create(Tuple.Create(" ", 51378), Tuple.Create("fa-times", 51379), true)
, Tuple.Create(Tuple.Create(" ", 51387), Tuple.Create("denied", 51388), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 51367), Tuple.Create("\"", 51423)
, Tuple.Create(Tuple.Create("", 51375), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 51375), false)
);

WriteLiteral("></i>\r\n");

            
            #line 715 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                }
                                else
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 718 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-chg\"");

WriteLiteral(">\r\n                                <!-- Change manager -->\r\n");

            
            #line 721 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                
            
            #line default
            #line hidden
            
            #line 721 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                 if (row.EnableChangeManagement && row.IsOperator)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 723 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                     // Change manager cell: a user-tie icon when ChangeManager is
                                     // set, otherwise a cross.
                                     if (row.ChangeManager)
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 52092), Tuple.Create("\"", 52152)
, Tuple.Create(Tuple.Create("", 52100), Tuple.Create("fas", 52100), true)
, Tuple.Create(Tuple.Create(" ", 52103), Tuple.Create("fa-user-tie", 52104), true)
, Tuple.Create(Tuple.Create(" ", 52115), Tuple.Create("green", 52116), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 52092), Tuple.Create("\"", 52152)
, Tuple.Create(Tuple.Create("", 52100), Tuple.Create<System.Object, System.Int32>(LocalResources.individually
, 52100), false)
);

WriteLiteral("></i>\r\n");

            
            #line 725 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                    else
                                    {
                                    
            
            #line default
            #line hidden
WriteLiteral("                                        <i");

WriteAttribute("class", Tuple.Create(" class=\"", 52350), Tuple.Create("\"", 52406)
, Tuple.Create(Tuple.Create("", 52358), Tuple.Create("fas", 52358), true)
, Tuple.Create(Tuple.Create(" ", 52361), Tuple.Create("fa-times", 52362), true)
, Tuple.Create(Tuple.Create(" ", 52370), Tuple.Create("denied", 52371), true)
);

WriteAttribute("title", Tuple.Create(" title=\"", 52350), Tuple.Create("\"", 52406)
, Tuple.Create(Tuple.Create("", 52358), Tuple.Create<System.Object, System.Int32>(LocalResources.noAccess
, 52358), false)
);

WriteLiteral("></i>\r\n");

            
            #line 729 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    }
                                }
                                else
                                {
                                
            
            #line default
            #line hidden
WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 732 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 734 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                        }

            
            #line default
            #line hidden
// Ends the row. Every branch above writes either all cells of a column group or none, so each row
// has as many cells as the header has columns.
WriteLiteral("                    </tr>\r\n");

            
            #line 736 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                }

            
            #line default
            #line hidden
// The table ends here, and the brace after it closes the Ajax form's using block, which writes the
// closing form tag.
WriteLiteral("            </tbody>\r\n\r\n        </table>\r\n");

            
            #line 741 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div class=\"margin-top\">");

            
            #line 743 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                       // The record count shows Rows.Count, the number of rows actually drawn.
                       // Model.Count can be larger, and then the warning below appears.
                       Write(Global.NumberOfRecords);

            
            #line default
            #line hidden
WriteLiteral(": <strong>");

            
            #line 743 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                                   Write(Model.Rows.Count);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n\r\n");

            
            #line 745 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
    // Same truncation test as at the top, repeated so the warning is also visible after scrolling
    // through a long table.
    if (Model.Count > Model.Rows.Count)
    {

            
            #line default
            #line hidden
WriteLiteral("        <div class=\"alert alert-warning margin-top-big\">\r\n");

WriteLiteral("            ");

            
            #line 747 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
       Write(string.Format(LocalResources.ResultIsNotComplete, "" + Model.Count + ""));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

            
            #line 749 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
    }

            
            #line default
            #line hidden
// Closes divUsersServices. The script that follows is written after the updated region, not inside
// it.
WriteLiteral("</div>\r\n\r\n\r\n");

WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

// The script binds the Legend and Filter links to slide their panels open or closed, checking
// :visible to choose the direction and swapping the chevron classes to match. It also turns the
// user dropdown into a select2 that searches through a POST to RQ_URL plus
// /Account/UsersForSelect2Ajax. Each request sends a page size of 10, the page number (defaulting
// to 1) and the typed term. Localization_Search, RQ_URL and the two format functions are globals
// that must already exist on the page when this runs.
WriteLiteral(@">
    $(document).ready(function () {
        $('#aLegend').click(function () {
            if ($('#divLegend').is(':visible')) {
                $('#divLegend').slideUp();
                $(this).find('i.fa-angle-up').removeClass('fa-angle-up').addClass('fa-angle-down');
            }
            else {
                $('#divLegend').slideDown();
                $(this).find('i.fa-angle-down').removeClass('fa-angle-down').addClass('fa-angle-up');
            }
        });

        $('#aFilter').click(function () {
            if ($('#divFilter').is(':visible')) {
                $('#divFilter').slideUp();
                $(this).find('i.fa-angle-up').removeClass('fa-angle-up').addClass('fa-angle-down');
            }
            else {
                $('#divFilter').slideDown();
                $(this).find('i.fa-angle-down').removeClass('fa-angle-down').addClass('fa-angle-up');
            }
        });

        $(""#ddlFilterUserProviderKey"").select2({
            minimumInputLength: 0,
            width: '100%',
            multiple: false,
            placeholder: Localization_Search,
            allowClear: true,
            ajax: {
                url: RQ_URL + '/Account/UsersForSelect2Ajax',
                type: ""POST"",
                dataType: 'json',
                delay: 250,
                data: function (params) {
                    return {
                        pageSize: 10,
                        pageNum: params.page || 1,
                        term: params.term,
                        includeSmartUsers: ");

            
            #line 819 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                            // Writes a bare JavaScript literal, false or true, into the request
                            // data. includeSmartUsers is the inverse of OperatorsOnly, so an
                            // operators-only listing searches without smart users.
                            Write(Model.OperatorsOnly ? "false" : "true");

            
            #line default
            #line hidden
WriteLiteral(",\r\n                        includeEndUsers: ");

            
            #line 820 "..\..\Areas\Admin\Views\Services\_UsersServices.cshtml"
                                    // includeEndUsers follows the same rule: false when
                                    // OperatorsOnly is set, true otherwise, so the user search
                                    // matches the kind of rows the table shows.
                                    Write(Model.OperatorsOnly ? "false" : "true");

            
            #line default
            #line hidden
// processResults keeps select2's page number in step with data.PageNum and requests more while
// PageNum times PageSize is below Total. Example: page 2 of size 10 with Total 25 gives 20 < 25,
// so more pages load; page 3 gives 30, so loading stops. escapeMarkup returns markup unchanged so
// the template functions' HTML renders. The service dropdown gets a plain select2 with no Ajax.
// The Cancel handler blanks both dropdowns and submits the form, which reloads the table with
// those two filters cleared.
WriteLiteral(@",
                    };
                },
                processResults: function (data, params) {
                    params.page = data.PageNum;

                    return {
                        results: data.Results,
                        pagination: {
                            more: (data.PageNum * data.PageSize) < data.Total
                        }
                    };
                },
                cache: true,
            },
            escapeMarkup: function (markup) { return markup; },
            templateResult: formatUsersForSelect2AjaxData,
            templateSelection: formatUsersForSelect2AjaxElement,
        });

        $('#ddlFilterServiceId').select2({
            minimumInputLength: 0,
            width: '100%',
            multiple: false,
            placeholder: Localization_Search,
            allowClear: true,
        });

        $('#formUsersServices button[type=""reset""]').click(function () {
            $('#ddlFilterUserProviderKey').val('');
            $('#ddlFilterServiceId').val('');
            $('#formUsersServices').submit();
        });
    });
</script>

");

        }
    }
}
#pragma warning restore 1591
