/*
 * Renders the customer edit page: a header with the last-update time, an action menu and the logo,
 * then a tabbed form over the customer's company data, users, attachments, descriptions, tickets
 * and groups, with optional SalesForce, event and product tabs. After the form come hidden jQuery
 * UI dialog containers and an inline script. Execute writes everything in document order from the
 * CustomerEditModel, so ids emitted in the markup are the hooks the script later looks up. The
 * script builds jqGrid tables that pull JSON from controller actions keyed by the customer id. It
 * keeps the users grid's checked rows in selectedGuids for the bulk enable and disable dialogs,
 * and uploads attachments through plupload.
 */
namespace ASP
{
    using RequestorWebMVC;
    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Collections.Generic;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.IO;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Linq;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Web;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Web.Helpers;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Web.Mvc;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Web.Mvc.Ajax;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Web.Mvc.Html;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Web.Routing;

    #line default
    #line hidden

    #line 1 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using System.Web.UI;

    #line default
    #line hidden

    #line 2 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using Newtonsoft.Json;

    #line default
    #line hidden

    #line 3 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using Requestor.Application.Core.Localization;

    #line default
    #line hidden

    #line 3 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using Requestor.Application.Core.Roles;

    #line default
    #line hidden

    #line 4 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"

    #line default
    #line hidden

    #line 5 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"

    #line default
    #line hidden

    #line 6 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"

    #line default
    #line hidden

    #line 7 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using RequestorWebMVC.Models;

    #line default
    #line hidden

    #line 8 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using RequestorWebMVC.Models.Extensions;

    #line default
    #line hidden

    #line 9 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using RequestorWebMVC.Models.Shared;

    #line default
    #line hidden

    #line 10 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
    using Requestor.Domain.Model.Enumerations;

    #line default
    #line hidden

#line 1 "C:\InetpubRequestor\ressourceForDeployByDev\RequestorWebMVC\Views\Customers\Edit.cshtml"
    using Requestor.Application.Core.Config;

#line default
#line hidden

    /// <summary>
    /// View page typed to CustomerEditModel. Execute reads Model from its first statements onward
    /// with no null check, so the controller must pass a model. Model.CustomerAttachments and
    /// Model.User are also read without checks, so they must be non-null too.
    /// </summary>
    public class _Page_Views_Customers_Edit_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.CustomerEditModel>
    {
        /// <summary>
        /// Parameterless constructor with an empty body. The page keeps no state of its own;
        /// everything it uses arrives through Model, Html, Url and ViewBag when Execute runs.
        /// </summary>
        public _Page_Views_Customers_Edit_cshtml()
        {
        }
        /// <summary>
        /// Typed access to the application object of the current request. The cast throws
        /// InvalidCastException if the running application is not a global_asax. Context must
        /// already be set, so this property only works while a request is being served.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Writes the whole page into the response, top to bottom. Literal markup, encoded values
        /// and helper output are interleaved in the exact order they appear on the page, so moving
        /// a Write call moves its markup. The head section is only registered here; its delegate
        /// runs when the page's layout renders a section named head.
        /// </summary>
        public override void Execute()
        {

    
WriteLiteral("\r\n");

    // Set before any output so the layout can read the title. The same Model.Name also appears in
    // the h2 heading and, HTML-encoded, in the script's customerName variable.
    ViewBag.Title = Model.Name;
    // Version string appended as ?ver= to both head script URLs. A new value yields new URLs, so
    // browsers fetch the current scripts instead of reusing cached copies.
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;
    // Builds the option list for the ticket-type filter of the tickets grid, in jqGrid's
    // value:label;value:label form. Each enum member adds ';' plus its integer value, ':' and its
    // localized text, so two members 1 and 2 with texts A and B give ';1:A;2:B'. The script later
    // prefixes ':' and the 'all' text, giving ':All;1:A;2:B', whose empty first value stands for
    // no filter. Localized texts must not contain ';' or ':', since those characters separate
    // entries and values.
    string ticketTypes = "";
    // Members come in the order Enum.GetValues returns them, which is ascending by underlying
    // value, so the dropdown follows the numeric order of TicketTypeEnum.
    foreach (TicketTypeEnum ticketType in Enum.GetValues(typeof(TicketTypeEnum))) {
        ticketTypes = ticketTypes + ";" + ((int)ticketType).ToString() + ":" + Languages.GetText(ticketType);
    }
    string ticketStates = "";
    foreach (TicketSummaryStateEnum ticketState in Enum.GetValues(typeof(TicketSummaryStateEnum))) {
        ticketStates = ticketStates + ";" + ((int)ticketState).ToString() + ":" + Languages.GetText(ticketState);
    }
    // Options for the Closed column filter, in the same format with two fixed entries. For
    // example, with the localized words it is ';false:Open;true:Closed'. Choosing an entry makes
    // the string 'false' or 'true' the filter value for that column.
    string isClosed = ";false:" + LocalResources.Customer.Edit.Open + ";true:" + LocalResources.Customer.Edit.Closed;

WriteLiteral("\r\n");

// Registers the head section: two versioned script references and a style rule. Nothing is written
// at this point; the delegate writes into the output only when the layout renders the head
// section.
DefineSection("head", delegate() {

WriteLiteral("\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

// Url.Content resolves the leading '~' to the application's virtual root, so the script path stays
// correct when the site is hosted under a sub-path.
WriteAttribute("src", Tuple.Create(" src=\"", 1096), Tuple.Create("\"", 1165)
            
            #line 815 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 1102), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-SelectForTags.js?ver=" + ver)
            
            #line default
            #line hidden
, 1102), false)
);

WriteLiteral("></script>\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 1212), Tuple.Create("\"", 1280)
            
            #line 816 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 1218), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-CustomerEdit.js?ver="+ver)
            
            #line default
            #line hidden
, 1218), false)
);

// Overrides jqGrid's single-line body cells so that long names, subjects and texts wrap inside
// their columns. The selector applies to every jqGrid instance on this page.
WriteLiteral(@"></script>
    <style>
        .ui-jqgrid .ui-jqgrid-btable tbody tr.jqgrow td {
            white-space: normal;
        }
    </style>
");

});

WriteLiteral("\r\n<div>\r\n\r\n    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"inline margin-right-big\"");

WriteLiteral(">\r\n            ");

            
            #line 832 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
       // Renders LastUpdated through MVC's display-template lookup for its type. The shown format
       // comes from a matching DisplayTemplates entry or, if none exists, from the value's default
       // string form.
       Write(Html.DisplayFor(m => m.LastUpdated));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">");

            
            #line 836 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                           Write(LocalResources.Customer.Edit.Action);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span></button>\r\n            <ul");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-right\"");

WriteLiteral(">\r\n                <li><a");

// Plain GET link to the PDF export action, with the customer id in the route. Unlike the enable
// and disable entries, it does not go through the posted form.
WriteAttribute("href", Tuple.Create(" href=\"", 1872), Tuple.Create("\"", 1936)
            
            #line 838 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 1879), Tuple.Create<System.Object, System.Int32>(Url.Action("ExportCustomerToPdf", new { id = Model.Id })
            
            #line default
            #line hidden
, 1879), false)
);

WriteLiteral(">");

            
            #line 838 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                Write(LocalResources.Customer.Edit.ExportToPdf);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                <li");

WriteLiteral(" role=\"separator\"");

WriteLiteral(" class=\"divider\"");

WriteLiteral("></li>\r\n                <li>\r\n");

            
            #line 840 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     // Exactly one of the two links is rendered, Disable for an active customer
                     // and Enable for a disabled one. Each posts the hidden form below, with its
                     // token, to its URL carrying the customer id.
                     if(!Model.Disabled) {

            
            #line default
            #line hidden
WriteLiteral("<a");

WriteAttribute("href", Tuple.Create(" href=\"", 2138), Tuple.Create("\"", 2190)
            
            #line 841 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 2145), Tuple.Create<System.Object, System.Int32>(Url.Action("Disable", new { id = Model.Id })
            
            #line default
            #line hidden
, 2145), false)
);

// return false stops the browser from also following the href as a plain GET after the form has
// been submitted. The href therefore serves only as the URL source for the form's action.
WriteLiteral(" onclick=\"$('#customerStateForm').attr('action', this.href).submit(); return false;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-ban\"");

WriteLiteral("></i> ");

            
            #line 841 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                 Write(LocalResources.Customer.Edit.Deactivate);

            
            #line default
            #line hidden
WriteLiteral("</a> ");


            
            #line 841 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                        
                    } else {
                
            
            #line default
            #line hidden
// Enable entry, built the same way as the disable link. It needs customerStateForm to exist when
// it is clicked; that form is rendered right after this menu.
WriteLiteral(" <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2308), Tuple.Create("\"", 2359)
            
            #line 843 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 2315), Tuple.Create<System.Object, System.Int32>(Url.Action("Enable", new { id = Model.Id })
            
            #line default
            #line hidden
, 2315), false)
);

WriteLiteral(" onclick=\"$('#customerStateForm').attr('action', this.href).submit(); return false;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-play\"");

WriteLiteral("></i> ");

            
            #line 843 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                               Write(LocalResources.Customer.Edit.Activate);

            
            #line default
            #line hidden
WriteLiteral("</a>");


            
            #line 843 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                      }
            
            #line default
            #line hidden
WriteLiteral("                </li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");

// Small form that holds only the anti-forgery token. Its action defaults to Customers/Disable, but
// whichever menu link was clicked overwrites the action before submitting. Disposing the using
// block writes the closing form tag, which keeps the token inside the form.
using (Html.BeginForm("Disable", "Customers", FormMethod.Post, new { id = "customerStateForm" }))
{
Write(Html.AntiForgeryToken());
}

WriteLiteral("    <div");

WriteLiteral(" id=\"customerLogo\"");

WriteLiteral(" data-deletebutton=\"");

            
            #line 848 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                              // The flag is written through bool.ToString, so the
                                                              // attribute holds 'True' or 'False' with a capital
                                                              // letter. Any script reading data-deletebutton gets
                                                              // one of those two strings.
                                                              Write(Model.HaveImage.ToString());

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" style=\"margin-bottom:20px;\"");

WriteLiteral(">\r\n        <div");

// Placeholder icon, shown only when the customer has no image: HaveImage true adds the hidden
// class. The next div uses the inverted test, so exactly one of the two is visible, and both open
// the same logo dialog.
WriteAttribute("class", Tuple.Create(" class=\"", 2620), Tuple.Create("\"", 2663)
            
            #line 849 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 2628), Tuple.Create<System.Object, System.Int32>((Model.HaveImage ? "hidden" : "")
            
            #line default
            #line hidden
, 2628), false)
);

WriteLiteral(" style=\"float:left;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-building-o fa-2x\"");

WriteLiteral(" style=\"cursor:pointer;margin-right :5px;\"");

WriteLiteral(" onclick=\"openDialogIcon()\"");

WriteLiteral("></i></div>\r\n        <div");

// Logo container. It always carries the customer-logo class and adds hidden when HaveImage is
// false; for example, HaveImage false renders class="customer-logo hidden".
WriteAttribute("class", Tuple.Create(" class=\"", 2812), Tuple.Create("\"", 2870)
            
            #line 850 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 2820), Tuple.Create("customer-logo", 2820), true)
            
            #line default
            #line hidden
, Tuple.Create(Tuple.Create(" ", 2833), Tuple.Create<System.Object, System.Int32>((!Model.HaveImage ? "hidden" : "")
            
            #line default
            #line hidden
, 2834), false)
);

WriteLiteral(" style=\"float:left;background-repeat:no-repeat;cursor:pointer;margin-right :5px;\"");

WriteLiteral(" onclick=\"openDialogIcon()\"");

WriteLiteral(">\r\n            <img");

// The img src points at Customers/GetIcon for this id and is written whatever HaveImage is,
// including when its container is hidden.
WriteAttribute("src", Tuple.Create(" src=\"", 2998), Tuple.Create("\"", 3075)
            
            #line 851 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 3004), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { controller = "Customers", id = Model.Id })
            
            #line default
            #line hidden
, 3004), false)
);

WriteLiteral(" />\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"height:30px;line-height:30px;\"");

WriteLiteral(">\r\n            <h2>\r\n");

WriteLiteral("                ");

            
            #line 855 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
           Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 856 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                 // A disabled customer gets a red label beside the name. In the same case, the
                 // action menu above offers Enable instead of Disable.
                 if(Model.Disabled) {

            
            #line default
            #line hidden
WriteLiteral("                    <span");

WriteLiteral(" class=\"label label-danger\"");

WriteLiteral(">");

            
            #line 857 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                             Write(LocalResources.Customer.Edit.InactiveCustomerCanSubmitRequests);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 858 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </h2>\r\n        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(">\r\n\r\n    </div>\r\n\r\n");

            
            #line 866 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
// Main edit form, posting to Customers/Edit. Only inputs inside it are submitted: the tab panes
// are included, but the dialogs written after it are not. Its id CustomerEditForm lets scripts
// address the form.
using (Html.BeginForm("Edit", "Customers", FormMethod.Post, new { @id = "CustomerEditForm", @class = "form-horizontal" }))
{

            
            #line default
            #line hidden
            
            #line 868 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
   // Posts the customer id back so the Edit action knows which record to update. The visible
   // fields come from the _Customer partial in the first pane.
   Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden
// Tab headers. The order of these li elements matters, because the script activates
// Model.ActiveTab by nth-child position. The conditional SalesForce, events and products tabs
// shift every tab after them. With all of them shown, groups is the 8th child; with SalesForce and
// events absent, it is the 6th.
WriteLiteral("        <ul");

WriteLiteral(" id=\"ulTabs\"");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(" role=\"tablist\"");

WriteLiteral(">\r\n            <li");

WriteLiteral(" class=\"active\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_a\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-building-o fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 869 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                        Write(LocalResources.Customer.Edit.Company);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tab_b\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-users\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 870 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                             Write(LocalResources.Customer.Edit.Users);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"usersCount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

            
            #line 870 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                         // Initial user count from the model. The users grid
                                                                                                                                                                         // replaces it with data.records after each load, so
                                                                                                                                                                         // from then on the badge shows the grid's record
                                                                                                                                                                         // total.
                                                                                                                                                                         Write(Model.CustomerUsersCount);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tab_c\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fas fa-paperclip\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 871 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                Write(LocalResources.Customer.Edit.Attachments);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"attachmentscount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

            
            #line 871 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                                           // Count of the model's attachment list, which must
                                                                                                                                                                                           // be non-null. The attachments grid overwrites this
                                                                                                                                                                                           // badge with its own record total once it has
                                                                                                                                                                                           // loaded.
                                                                                                                                                                                           Write(Model.CustomerAttachments.Count);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tab_d\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-sticky-note-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 872 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                      Write(LocalResources.Customer.Edit.Descriptions);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"messagescount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

            
            #line 872 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                                              // Description count from the model, replaced by the
                                                                                                                                                                                              // descriptions grid's record total on each load.
                                                                                                                                                                                              Write(Model.MessagesCount);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n            <li><a");

WriteLiteral(" href=\"#tab_e\"");

// Clicking the tickets tab builds the tickets grid on first use only. initTicketGrid guards itself
// with ticketGridWasInit, so later clicks do nothing.
WriteLiteral(" onclick=\"initTicketGrid();\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-ticket\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 873 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                        Write(LocalResources.Customer.Edit.Tickets);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"ticketcount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

            
            #line 873 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                                   // Shows the open and closed ticket counts as 'open /
                                                                                                                                                                                   // closed', for example '3 / 12'. Unlike the other
                                                                                                                                                                                   // badges, no grid callback on this page rewrites it.
                                                                                                                                                                                   Write(Model.NumberOfOpenedTickets);

            
            #line default
            #line hidden
WriteLiteral(" / ");

            
            #line 873 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                                                               Write(Model.NumberOfClosedTickets);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 874 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                // The SalesForce tab appears only when the loaded external-services configuration
                // marks it active. Its click calls loadSalesForce to fill the pane. The tab_f pane
                // itself is written unconditionally further down.
                if(ExternalServicesConfig.loadedConfig.SalesForce.Active) {

            
            #line default
            #line hidden
WriteLiteral("                <li><a");

WriteLiteral(" href=\"#tab_f\"");

WriteLiteral(" onclick=\"loadSalesForce();\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">SalesForce</a></li>\r\n");

            
            #line 876 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            ");

            
            #line 877 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Events tab, shown only when the model reports the event module. Its pane below is
             // gated by the same flag, so tab and pane appear or disappear together.
             if (Model.IsEventModuleAvailable) {

            
            #line default
            #line hidden
WriteLiteral("                <li><a");

WriteLiteral(" href=\"#tab_g\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-fw fa-user-circle-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 878 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                 Write(LocalResources.Customer.Edit.Events);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"eventscount\"");

WriteLiteral(" class=\"badge badge-customer\"");

// The events badge starts at a literal 0, and nothing in this page's script updates it.
WriteLiteral(">0</span></a></li>\r\n");

            
            #line 879 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            <li><a");

WriteLiteral(" href=\"#tab_h\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-object-group\"");

WriteLiteral("></i> ");

            
            #line 880 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                              Write(LocalResources.Customer.Edit.Groups);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"groupscount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

            
            #line 880 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                      Write(Model.GroupsCount);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 881 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Products tab, gated by IsProductModuleAvailable. The pane and the products grid
             // script are emitted under the same flag. The product dialogs further down are
             // written in every case.
             if (Model.IsProductModuleAvailable) {

            
            #line default
            #line hidden
WriteLiteral("                <li><a");

WriteLiteral(" href=\"#tab_i\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-box\"");

WriteLiteral("></i> Produkty <span");

WriteLiteral(" id=\"productsCount\"");

WriteLiteral(" class=\"badge badge-customer\"");

WriteLiteral(">");

            
            #line 882 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                          Write(Model.ProductsCount);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 883 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </ul>\r\n");

            
            #line 885 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
   // Carries the identifier that links uploaded files to this edit page. The same value goes into
   // plupload's multipart params and into the SetFilesToCustomer call after each upload, so it
   // must be identical in all three places.
   Write(Html.HiddenFor(hd => hd.IdentifierForAsyncAttachments));

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"tab-content\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"tab-pane active margin-top\"");

WriteLiteral(" id=\"tab_a\"");

WriteLiteral(">\r\n");

            
            #line 887 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                 // RenderPartial writes the _Customer partial straight into the output with the
                 // same model, so it is a statement rather than a Write call. It supplies the
                 // company fields inside the Edit form.
                 Html.RenderPartial("_Customer", Model);

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" id=\"btnSave\"");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"btn btn-default\"");

// The submit buttons share the name ReturnType. A browser posts only the clicked button's name and
// value, so the action receives 'save' from this button or 'saveAndReturntToTheTicket' from the
// second one.
WriteLiteral(" name=\"ReturnType\"");

WriteLiteral(" value=\"save\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-floppy-o\"");

WriteLiteral("></i> ");

            
            #line 890 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                              Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </button>\r\n");

            
            #line 892 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                         // The ticket-related buttons appear only when the page was opened with a
                         // ticket reference. An empty or null TicketRef hides them and also leaves
                         // out the hidden TicketRef field.
                         if (!string.IsNullOrEmpty(Model.TicketRef)) {

            
            #line default
            #line hidden
WriteLiteral("                            <button");

WriteLiteral(" id=\"btnSaveAndReturn\"");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" name=\"ReturnType\"");

WriteLiteral(" value=\"saveAndReturntToTheTicket\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-floppy-o\"");

WriteLiteral("></i> ");

            
            #line 893 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                Write(GlobalResources.Global.SaveAndBactkToTheTicket);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 894 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
 // Posts TicketRef back with the form, so the save-and-return path knows which ticket to go back
 // to.
 Write(Html.HiddenFor(m => m.TicketRef));
                                    
            
            #line default
            #line hidden
WriteLiteral("                            <a");

// Link back to Tickets/Show for TicketRef. Setting area to an empty string builds the URL for the
// root area even if this page is served from an area.
WriteAttribute("href", Tuple.Create(" href=\"", 7064), Tuple.Create("\"", 7155)
            
            #line 895 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 7071), Tuple.Create<System.Object, System.Int32>(Url.Action("Show", new { id = Model.TicketRef, controller = "Tickets", area = "" })
            
            #line default
            #line hidden
, 7071), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-step-backward\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 895 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                        Write(GlobalResources.Global.BackToTheTicket);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 896 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_b\"");

WriteLiteral(">\r\n                ");

WriteLiteral("\r\n\r\n                <p>\r\n                    ");

WriteLiteral("\r\n\r\n                    <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 906 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                  Write(GlobalResources.Global.Add);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                        </button>\r\n                        <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n                            <li><a");

// Opens the registration page with customerId preset to this customer, so the new user is created
// for it.
WriteAttribute("href", Tuple.Create(" href=\"", 8116), Tuple.Create("\"", 8218)
            
            #line 908 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 8123), Tuple.Create<System.Object, System.Int32>(Url.Action("RegisterUser", new { controller = "Customers", isManager = "", customerId = Model.Id })
            
            #line default
            #line hidden
, 8123), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-user-plus fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 908 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                                                             Write(LocalResources.Customer.Edit.CreateNewUser);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                            <li><a");

WriteLiteral(" href=\"javascript:void(0);\"");

// The href does nothing on its own; the id btAddExistingUser is the handle for the click behaviour
// that adds an existing user.
WriteLiteral(" id=\"btAddExistingUser\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-user fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 909 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                               Write(LocalResources.Customer.Edit.AddExistingUser);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                        </ul>\r\n                    </div>\r\n");

            
            #line 912 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     // Bulk enable and disable actions are offered only to administrators. Other
                     // users still get the selectable users grid, but no bulk menu.
                     if (Model.User.IsAdministrator) {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                            <button");

WriteLiteral(" type=\"button\"");

// Starts disabled because no rows are checked yet. SelectUserRowEvent and the bulk dialogs'
// completion handlers toggle every element with class js-global-action-grid-users-buttons.
WriteLiteral(" disabled");

WriteLiteral(" class=\"btn btn-default dropdown-toggle js-global-action-grid-users-buttons\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                                ");

            
            #line 914 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                Write(LocalResources.Customer.Index.BulkActions);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                            </button>\r\n                            <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(">\r\n                                <li><a");

// The javascript: hrefs call the confirm-dialog functions at the end of the script. Those
// functions post selectedGuids on their own and do not submit the edit form.
WriteLiteral(" href=\"javascript:ShowDisableUsersConfirmDialog()\"");

WriteLiteral(">");

            
            #line 916 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                         Write(LocalResources.Administration.UsersMultipleSetup.DisableUsers);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                                <li><a");

WriteLiteral(" href=\"javascript:ShowEnableUsersConfirmDialog()\"");

WriteLiteral(">");

            
            #line 917 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                        Write(LocalResources.Administration.UsersMultipleSetup.EnableUsers);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                            </ul>\r\n                        </div>\r\n");

            
            #line 920 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </p>\r\n\r\n                <table");

// Table and pager placeholders for the users grid. The ready handler fills them and sizes the grid
// to the width of #customerLogo.
WriteLiteral(" id=\"jqGrid\"");

WriteLiteral("></table>\r\n                <div");

WriteLiteral(" id=\"jqGridPager\"");

WriteLiteral("></div>\r\n\r\n                <br />\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_c\"");

WriteLiteral(">\r\n                <p></p>\r\n                <div");

// containerAttachments and the pickfiles link inside it are named as container and browse button
// in the plupload setup. Renaming either id detaches file picking from the uploader.
WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(">\r\n                    <div>\r\n                        <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 936 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                 Write(LocalResources.Customer.Edit.AddFiles);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div");

// The uploader's Init handler replaces the content of #filelist with an empty list. Each added
// file is then appended to that list as a progress row.
WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n                    </div>\r\n                </div>\r\n                <div>\r\n                    <table");

// Attachments grid placeholder. It is reloaded after every finished upload, so new files show up
// without a page refresh.
WriteLiteral(" id=\"jqGridAttachments\"");

WriteLiteral("></table>\r\n                    <div");

WriteLiteral(" id=\"jqGridAttachmentsPager\"");

WriteLiteral("></div>\r\n                </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_d\"");

WriteLiteral(">\r\n                <p>\r\n                    <button");

WriteLiteral(" id=\"btAddMessage\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 951 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                               Write(LocalResources.Customer.Edit.AddDescription);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                </p>\r\n                <div>\r\n                    <table");

// Descriptions grid placeholder. Adding, editing and deleting descriptions go through the
// dialog-message and dialog-confirmDeleteDescription containers below.
WriteLiteral(" id=\"jqGridDescription\"");

WriteLiteral("></table>\r\n                    <div");

WriteLiteral(" id=\"jqGridPagerDescription\"");

WriteLiteral("></div>\r\n                </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_e\"");

WriteLiteral(">\r\n                <p></p>\r\n                <p");

// Hidden by default. The tickets grid shows this note when the number of tickets the user may see
// differs from the customer's total, and fills the two spans below.
WriteLiteral(" class=\"hidden valid-error not-see-all-tickets\"");

WriteLiteral(">");

            
            #line 964 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                             Write(LocalResources.Customer.Edit.YouDoNotHaveAccessToAllUsersTickets);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"NumberOfTicketsCustomerWhichYouSee\"");

WriteLiteral("></span> / <span");

WriteLiteral(" id=\"NumberOfTicketsForCustomer\"");

WriteLiteral("></span> ");

            
            #line 964 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                                                          Write(LocalResources.Customer.Edit.AreShown);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n                <div>\r\n                    <table");

// Tickets grid placeholder. It stays empty until initTicketGrid runs on the first click of the
// tickets tab.
WriteLiteral(" id=\"jqGridTickets\"");

WriteLiteral("></table>\r\n                    <div");

WriteLiteral(" id=\"jqGridPagerTickets\"");

WriteLiteral("></div>\r\n                </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tab-pane\"");

// SalesForce pane, written even when the SalesForce tab is not shown.
WriteLiteral(" id=\"tab_f\"");

WriteLiteral(">\r\n            </div>\r\n\r\n");

            
            #line 971 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
            // The events pane uses the same flag as its tab, so the #Events container exists only
            // with the event module.
            if (Model.IsEventModuleAvailable) {

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"tab-pane margin-top\"");

WriteLiteral(" id=\"tab_g\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" id=\"Events\"");

WriteLiteral(">\r\n\r\n                    </div>\r\n                </div>\r\n");

            
            #line 977 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_h\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 980 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
               Write(Html.LabelFor(m => m.GroupIds, new { @class = "col-sm-2 control-label" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <div");

WriteLiteral(" class=\"col-sm-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 982 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   // Multi-select for the customer's groups, with element id GroupIds. The ready
                   // handler turns it into a select2 control and preselects the values from
                   // Model.GroupIds.
                   Write(Html.ExtendedDropDownListFor(m => m.GroupIds, Model.Groups, htmlAttributes:new {@id = "GroupIds", @multiple = "multiple"}));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"form-group margin-top-big\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"col-sm-offset-2 col-sm-10\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" type=\"button\"");

// type="button" keeps this button inside the Edit form without submitting it; the groups are saved
// separately through SaveCustomerGroups.
WriteLiteral(" onclick=\"SaveCustomerGroups()\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-floppy-o\"");

WriteLiteral("></i> ");

            
            #line 985 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                               Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");

            
            #line 988 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
            // The products pane exists only with the product module, matching the products grid
            // script that targets #jqGridProducts inside it.
            if (Model.IsProductModuleAvailable) {

            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"tab-pane margin-top\"");

WriteLiteral(" id=\"tab_i\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" id=\"btAddProduct\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

// The id btAddProduct is the hook for adding a product; the dialog-new-product markup below
// supplies the product picker.
WriteLiteral("></i> Přidat produkt</button>\r\n                    </div>\r\n                    <div>\r\n                        <table");

WriteLiteral(" id=\"jqGridProducts\"");

WriteLiteral("></table>\r\n                        <div");

WriteLiteral(" id=\"jqGridPagerProducts\"");

WriteLiteral("></div>\r\n                    </div>\r\n                </div>\r\n");

            
            #line 996 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n");

            
            #line 998 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n<div");

// The dialog containers come after the Edit form has been closed, so their inputs are never posted
// with the customer edit. Each one starts with the class hidden and is shown only when script
// opens it as a jQuery UI dialog.
WriteLiteral(" id=\"dialog-confirmDelete\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 13001), Tuple.Create("\"", 13055)
            
            #line 1002 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 13009), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.DeleteAttachment
            
            #line default
            #line hidden
, 13009), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 1003 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                              Write(LocalResources.Customer.Edit.ThisAttachmentWillBeDeleted);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n<div");

// Confirmation container for deleting a product item. The products grid's delete handler opens it
// modally and closes it once its post finishes.
WriteLiteral(" id=\"dialog-delete-product-item-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Položka produktu\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>Opravdu si přejete smazat položku?</p>\r\n</div>\r\n<div");

WriteLiteral(" id=\"dialog-new-product\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(" title=\"Přidat produkt\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">Produkt</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 1012 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
           // Ajax-backed product picker that starts with an empty option list, so its choices come
           // from searching. The validation message below it starts hidden.
           Write(Html.ProductsAjaxSelect2("dialogNewProduct", new List<ExtendedSelectListItem>(), new { id = "dialogNewProduct", @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n                    Musíte vybrat produkt\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" id=\"dialog-confirmDeleteDescription\"");

WriteLiteral(" class=\"hidden\"");

// Confirmation dialog for deleting a description. Its title comes from resources, like the
// attachment and user dialogs around it.
WriteAttribute("title", Tuple.Create(" title=\"", 14092), Tuple.Create("\"", 14147)
            
            #line 1023 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 14100), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.DeleteDescription
            
            #line default
            #line hidden
, 14100), false)
);

WriteLiteral(">\r\n    <input");

WriteLiteral(" type=\"hidden\"");

// Hidden input that holds the description to delete while its confirmation dialog is open.
WriteLiteral(" id=\"DeleteDescription\"");

WriteLiteral(" />\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 1024 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                         Write(LocalResources.Customer.Edit.ThisDescriptionWillBeDeleted);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n<div");

WriteLiteral(" id=\"dialog-message\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 14405), Tuple.Create("\"", 14457)
            
            #line 1027 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 14413), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.AddDescription
            
            #line default
            #line hidden
, 14413), false)
);

WriteLiteral(">\r\n    <input");

WriteLiteral(" type=\"hidden\"");

// messageId tells editing an existing description apart from adding a new one; the text itself
// comes from the tinymce textarea below.
WriteLiteral(" id=\"messageId\"");

WriteLiteral(" />\r\n    <div>\r\n        <textarea");

// The class tinymce matches the editor selector 'textarea.tinymce' in the ready handler, which
// turns this textarea into a rich-text editor.
WriteLiteral(" id=\"messageText\"");

WriteLiteral(" class=\"tinymce\"");

WriteLiteral(" style=\"width:95%;\"");

WriteLiteral(" rows=\"6\"");

WriteLiteral("></textarea>\r\n    </div>\r\n    <strong");

WriteLiteral(" id=\"messageError\"");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n        ");

            
            #line 1031 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
   Write(LocalResources.Customer.Edit.YouMustFillInText);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </strong>\r\n</div>\r\n<div");

WriteLiteral(" id=\"dialog-confirmRemoveUser\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 14801), Tuple.Create("\"", 14861)
            
            #line 1035 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 14809), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.RemoveUserFromCustomer
            
            #line default
            #line hidden
, 14809), false)
);

WriteLiteral(">\r\n    <input");

WriteLiteral(" type=\"hidden\"");

// Holds the provider key of the user being removed from the customer while this confirmation is
// open.
WriteLiteral(" id=\"DeleteUserProviderKey\"");

WriteLiteral(" />\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 1036 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                   Write(LocalResources.Customer.Edit.DoYouWantRemoveUserFromCustomer);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n</div>\r\n\r\n<div");

// Logo dialog, opened from both the placeholder icon and the logo container in the header.
WriteLiteral(" id=\"dialog-upload-icon\"");

WriteAttribute("title", Tuple.Create(" title=\"", 15117), Tuple.Create("\"", 15159)
            
            #line 1040 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 15125), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.Logo
            
            #line default
            #line hidden
, 15125), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"margin-bottom-small\"");

WriteLiteral(">\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 1042 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
       Write(LocalResources.Customer.Edit.SelectAPictureOnYourDisk);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n            <input");

WriteLiteral(" type=\"file\"");

WriteLiteral(" name=\"files\"");

// File input for the logo. The loading indicator and the error divs around it all start hidden.
WriteLiteral(" id=\"dialogIcon\"");

WriteLiteral(" class=\"input-text radius\"");

WriteLiteral(" />\r\n            <div");

WriteLiteral(" id=\"dialogLoadingFiles\"");

WriteLiteral(" class=\"loading-32 right hidden\"");

WriteLiteral(">\r\n\r\n            </div>\r\n        </div>\r\n        <div");

// Three separate error slots: no file chosen, file too large, and a free-text slot left empty for
// other messages.
WriteLiteral(" id=\"FileValidError\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 1050 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
       Write(LocalResources.Customer.Edit.YouDidNotChooseAnyFile);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"FileValidSizeError\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 1053 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
       Write(LocalResources.Customer.Edit.TheFileIsTooLarge);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"FileCustomValidError\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n        </div>\r\n    </div>\r\n    <div>\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default\"");

// The three buttons are type="button" and act only through their onclick handlers, so none of them
// submits a form.
WriteLiteral(" onclick=\"customerUploadLogo();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-upload\"");

WriteLiteral("></i> ");

            
            #line 1060 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                        Write(GlobalResources.Global.Upload);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"dialogDeleteIconButton\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"deleteUploadIcon();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i> ");

            
            #line 1061 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                        Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"dialogDeleteIconButton\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"closeUploadDialog();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i> ");

            
            #line 1062 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                        Write(GlobalResources.Global.Close);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n<div");

// Empty dialog containers whose content is supplied at run time.
WriteLiteral(" id=\"dialogAddNewUser\"");

WriteAttribute("title", Tuple.Create(" title=\"", 16498), Tuple.Create("\"", 16543)
            
            #line 1069 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 16506), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.AddUser
            
            #line default
            #line hidden
, 16506), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialogAddNewUserComplete\"");

WriteAttribute("title", Tuple.Create(" title=\"", 16606), Tuple.Create("\"", 16651)
            
            #line 1073 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 16614), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.AddUser
            
            #line default
            #line hidden
, 16614), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n</div>\r\n\r\n\r\n<div");

// Dialog for adding an existing user. It holds a select for choosing the user and an error div for
// validation messages.
WriteLiteral(" id=\"dialog-customer-user\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 16727), Tuple.Create("\"", 16772)
            
            #line 1077 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 16735), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Edit.AddUser
            
            #line default
            #line hidden
, 16735), false)
);

WriteLiteral(">\r\n    <div>\r\n        <div>\r\n            <select");

WriteLiteral(" id=\"ddlCustomerAddExistingUser\"");

WriteLiteral("></select>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(" id=\"lbCustomerAddExistingUserError\"");

WriteLiteral(">\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-user-delete-confirm\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 17041), Tuple.Create("\"", 17090)
            
            #line 1085 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 17049), Tuple.Create<System.Object, System.Int32>(LocalResources.Customer.Index.DeleteUser
            
            #line default
            #line hidden
, 17049), false)
);

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 1086 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                             Write(LocalResources.Account.Users.AreYouSureYouWantToDeleteTheUser);

            
            #line default
            #line hidden
WriteLiteral(" &quot;<span");

// Filled by the users grid's delete handler from the clicked link's data-fullname, so the
// confirmation names the user.
WriteLiteral(" id=\"lbUserToDelete\"");

WriteLiteral("></span>&quot; ?</p>\r\n</div>\r\n\r\n<div");

// Confirmation texts for the bulk actions. The dialogs themselves are configured at the bottom of
// the script.
WriteLiteral(" id=\"disableUsersConfirmDialog\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 17361), Tuple.Create("\"", 17431)
            
            #line 1090 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 17369), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.UsersMultipleSetup.DisableUsers
            
            #line default
            #line hidden
, 17369), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"text-left\"");

WriteLiteral(">\r\n        <p>");

            
            #line 1092 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
      Write(LocalResources.Administration.UsersMultipleSetup.DisableUsersConfirm);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"enableUsersConfirmDialog\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 17621), Tuple.Create("\"", 17690)
            
            #line 1096 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
, Tuple.Create(Tuple.Create("", 17629), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.UsersMultipleSetup.EnableUsers
            
            #line default
            #line hidden
, 17629), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"text-left\"");

WriteLiteral(">\r\n        <p>");

            
            #line 1098 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
      Write(LocalResources.Administration.UsersMultipleSetup.EnableUsersConfirm);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n    </div>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// Page-wide script state. uploader is assigned in the ready handler, and page starts at 1.
// selectedGuids collects the users grid's checked row ids across pages and is emptied after each
// bulk action.
WriteLiteral(">\r\n    var uploader;\r\n    var filesUploaded = false;\r\n    var idDeletedItem;\r\n\r\n    var tagType = ");

            
            #line 1106 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Writes the enum as its integer value so the script works with numbers; an enum
             // member with value 3, for example, gives 'var tagType = 3;'.
             Write((int)TagTypeEnum.UserAndCompany);

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var userProviderKeyTag = null;\r\n    var objectIdTag = ");

            
            #line 1108 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                // The customer id is written as a bare number. objectIdTag and customerId both
                // hold it, and customerId is used by the product link builders.
                Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var $tagsCount = null;\r\n    var customerName = \'");

            
            #line 1110 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                    // Write HTML-encodes the name inside a single-quoted JavaScript string. An
                    // apostrophe becomes &#39;, so it cannot end the string, and the variable
                    // holds the encoded form.
                    Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n    var customerId = ");

            
            #line 1111 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
               Write(Model.Id);

            
            #line default
            #line hidden
// Each empty-grid message is a hidden jQuery element created detached. Its grid's setup inserts it
// after the grid's parent, and that grid's loadComplete shows either the grid or the message.
WriteLiteral(";\r\n    var page = 1;\r\n    var selectedGuids = [];\r\n\r\n    emptyMsgTicketsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 1114 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                          Write(LocalResources.Customer.Edit.ThereIsNoTickets);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n    emptyMsgUsersDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 1115 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                       Write(LocalResources.Customer.Edit.ThereIsNoUsers);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n    emptyMsgAttachmentsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 1116 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                             Write(LocalResources.Customer.Edit.ThereIsNoAttachments);

            
            #line default
            #line hidden
WriteLiteral("</span></div>\");\r\n    emptyMsgDecriptionsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>");

            
            #line 1117 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                             Write(LocalResources.Customer.Edit.ThereIsNoDescriptions);

            
            #line default
            #line hidden
// TinyMCE opens its own windows outside jQuery UI modal dialogs, and a modal dialog pulls focus
// back when focus moves elsewhere. Stopping focusin for targets inside a .mce-window lets fields
// in TinyMCE popups keep focus while the description dialog is open.
WriteLiteral("</span></div>\");\r\n    emptyMsgProductsDiv = $(\"<div style=\'padding:5px;\' class=\'hidden\'><span>Neexis" +
"tuje produkt</span></div>\");\r\n\r\n    $(document).on(\'focusin\', function(e) {\r\n       " +
" if ($(e.target).closest(\".mce-window\").length) {\r\n            e.stopImmediatePropaga" +
"tion();\r\n        }\r\n    });\r\n    $(document).ready(function () {\r\n        $(\"#GroupIds" +
"\").select2({\r\n            width: \'100%\',\r\n            templateSelection: formatCustomerG" +
"roupSelection,\r\n            templateResult: formatCustomerGroupResult,\r\n            p" +
"laceholder: \"");

            
            #line 1137 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                        // Html.Raw puts the placeholder text into the JavaScript string without
                        // encoding, so the text must not contain a double quote.
                        Write(Html.Raw(GlobalResources.Global.NotSelected));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n        })\r\n\r\n        $(\"#GroupIds\").val(");

            
            #line 1140 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                      // Json.Encode turns the selected ids into a JavaScript array literal, for
                      // example [2,5]. The change event that follows makes select2 redraw with
                      // those values selected.
                      Write(Json.Encode(Model.GroupIds));

            
            #line default
            #line hidden
// TinyMCE attaches to every textarea with class tinymce. paste_data_images and entity_encoding raw
// shape the HTML that the description dialog produces.
WriteLiteral(");\r\n        $(\"#GroupIds\").trigger(\"change\");\r\n\r\n        tinymce.init({\r\n            sel" +
"ector: \'textarea.tinymce\',\r\n            cache_suffix: \"?ver=\" + ver,\r\n            them" +
"e: \"silver\",\r\n            width: \"auto\",\r\n            plugins: [\"emoticons preview paste" +
" autolink code image searchreplace lists link charmap visualblocks fullscreen nonbreaking hr " +
"insertdatetime textpattern media\"],\r\n            content_css: \"");

            
            #line 1148 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(Url.Content("~/Content/tiny_mce.css"));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n            toolbar: \"bold italic underline strikethrough | styleselect | font" +
"sizeselect fontselect | forecolor backcolor | bullist numlist | link unlink | image code prev" +
"iew blockquote \",\r\n            entity_encoding: \"raw\",\r\n            convert_fonts_to_s" +
"pans: true,\r\n            paste_data_images: true,\r\n            language: language,\r\n   " +
"         branding: false,\r\n            contextmenu: false,\r\n            browser_spellchec" +
"k: true\r\n        });\r\n\r\n        $(\"#jqGrid\").jqGrid({\r\n            url: \'");

            
            #line 1165 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Users grid, loading JSON with GET from CustomerUsers for this customer.
             Write(Url.Action("CustomerUsers", new { id = Model.Id}));

            
            #line default
            #line hidden
// UserProviderKey is the key column, so jqGrid uses it as each row id. Those ids are what
// onSelectRow passes to SelectUserRowEvent and what selectedGuids posts to the bulk actions.
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
                { name: 'UserProviderKey', hidden: true, key: true }, //this id gets onSelectRow/All
                { label: ' ', name: 'Avatar', formatter: formatAvatar, width: 55, fixed: true, search: false, sortable: false },
                { label: '");

            
            #line 1171 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(LocalResources.Customer.Edit.FullName);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'UserFullName', formatter: userFullNameFormatter, width: 200, search: false},
                { label: '");

            
            #line 1172 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(LocalResources.Customer.Edit.Email);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'UserEmail', formatter: emailFormat, width: 200, search: false },
                { label: '");

            
            #line 1173 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(LocalResources.Customer.Index.Tags);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'Tags', formatter: tagFormat, sortable: false, search: false, width: 110 },
                { label: '");

            
            #line 1174 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(LocalResources.Customer.Edit.Phone);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'UserTelephone', width: 90, search: false, cellattr: function (rowId, tv, rawObject, cm, rdata) { return 'style=""white-space: normal;""' } },

                { label: """);

            
            #line 1176 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(ModelResources.Administration.UsersJqGridModel.Role);

            
            #line default
            #line hidden
WriteLiteral(@""", name: 'Role', width: 60, fixed: true, formatter: formatRole, search: false },
                { label: """);

            
            #line 1177 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(ModelResources.Administration.UsersJqGridModel.IsApproved);

            
            #line default
            #line hidden
WriteLiteral(@""", name: 'IsApproved', width: 80, fixed: true, formatter: formatIsApprovedAndLockedOut, search: false },

                { label: '<i class=""fa fa-eye"" aria-hidden=""true"" data-toggle=""tooltip"" title=""");

            
            #line 1179 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                    Write(LocalResources.Customer.Edit.CanAccessOthersTickets);

            
            #line default
            #line hidden
WriteLiteral("\"></i>\', name: \'CanAccessOthersTickets\', formatter: formatBool, width: 35, fixe" +
"d: true },\r\n                { label: \'<i class=\"fa fa-ticket\" aria-hidden=\"true\" data-to" +
"ggle=\"tooltip\" title=\"");

            
            #line 1180 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                              Write(LocalResources.Customer.Edit.CanManageOthersTickets);

            
            #line default
            #line hidden
WriteLiteral(@"""></i>', name: 'CanManageOthersTickets', formatter: formatBoolManageOthersTickets, width: 35, fixed: true },
                {
                    label: """);

            
            #line 1182 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// multiselect adds the checkbox column. onSelectRow and onSelectAll both go through
// SelectUserRowEvent, which adds an id at most once or removes it, writes '(n)' into the checkbox
// header and disables the bulk buttons at zero. loadComplete applies the server's column widths,
// then re-checks rows listed in selectedGuids; setSelection with false as its second argument
// marks them without firing onSelectRow again, so selections survive paging. It also writes the
// record total into #usersCount.
WriteLiteral(@""",
                    name: ""actions"",
                    sortable: false,
                    formatter: myUserActions,
                    search: false,
                    width: 90,
                    fixed: true
                },
            ],
            multiselectWidth: 60,
            shrinkToFit: true,
            sortname: 'UserFullName',
            autowidth: true,
            height: 'auto',
            multiselect: true,
            rowNum: 20,
            scrollOffset: 0,
            rowList: [20, 30, 50],
            onSelectRow: function (id, isSelected) {
            SelectUserRowEvent(id, isSelected);
            },
            onSelectAll: function (id, isSelected) {
                for (i = 0; i < id.length; i++) {
                    SelectUserRowEvent(id[i], isSelected)
                }
            },
            loadComplete: function (data) {
                $.each(data.columnSettings, function (index, element) {
                    $(""#jqGrid"").jqGrid('setColProp', index, { widthOrg: element });
                    var gw = $(""#jqGrid"").jqGrid('getGridParam', 'width');
                    $(""#jqGrid"").jqGrid('setGridWidth', gw, true);
                });
                for (var i = 0; i < selectedGuids.length; i++) {
                    $(this).jqGrid('setSelection', selectedGuids[i], false);
                }

                $("".editlink"").tooltipBS('hide');
                $(""#usersCount"").text(data.records);
                initBsTooltip();
                var ts = this;
                if (ts.p.reccount === 0) {
                    $(this).hide();
                    emptyMsgUsersDiv.show();
                } else {
                    $(this).show();
                    emptyMsgUsersDiv.hide();
                }
            },
            pager: ""#jqGridPager"",
        });
        emptyMsgUsersDiv.insertAfter( $(""#jqGrid"").parent());
        $(""#jqGrid"").setGridWidth($(""#customerLogo"")[0].offsetWidth);
        $('#jqGrid').jqGrid('navGrid', ""#jqGridPager"", {
            search: false, // show search button on the toolbar
            add: false,
            edit: false,
            del: false,
            refresh: true
        });

        uploader = new plupload.Uploader({
            runtimes: 'html5,flash,silverlight',
            url: '");

            
            #line 1359 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // plupload posts each chunk to UploadAttachmentAjax. With chunk_size 1mb a 3.5 MB
             // file arrives as 4 requests, and files over max_file_size 100mb are rejected before
             // upload.
             Write(Url.Action("UploadAttachmentAjax", new { controller = "Customers" }));

            
            #line default
            #line hidden
WriteLiteral("',\r\n            browse_button: \'pickfiles\',\r\n            container: \'containerAtt" +
"achments\',\r\n            max_file_size: \'100mb\',\r\n            chunk_size: \'1mb\',\r\n       " +
"     unique_names: false,\r\n            multiple_queues: false,\r\n            multipart_p" +
"arams: { identifierForAsyncAttachments: \"");

            
            #line 1365 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                              // Every chunk carries identifierForAsyncAttachments,
                                              // and the same value is sent to SetFilesToCustomer
                                              // after each file finishes.
                                              Write(Model.IdentifierForAsyncAttachments);

            
            #line default
            #line hidden
WriteLiteral("\" },\r\n            flash_swf_url: \'");

            
            #line 1366 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(Url.Content("~/Scripts/plupload/Moxie.swf"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n            silverlight_xap_url: \'");

            
            #line 1367 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                             Write(Url.Content("~/Scripts/plupload/Moxie.xap"));

            
            #line default
            #line hidden
// Init is bound before uploader.init() because init fires that event, and #filelist gets its list
// only from that handler. FilesAdded appends a row per file with a remove link and starts
// uploading at once, with no confirm step. Error code -600 is plupload's file-size error and gets
// its own message naming the 100 MiB limit; other errors show their code and message.
WriteLiteral(@"'
        });

        uploader.bind('Init', function (up, params) {
            //$('#filelist').html(""<div>Current runtime: "" + params.runtime + ""</div>"");
            $('#filelist').html(""<ul id=\""filelistul\""></ul>"");
        });

        uploader.init();

        uploader.bind('FilesAdded', function (up, files) {

            $.each(files, function (i, file) {
                $('#filelistul').append(
                '<li id=""liFile' + file.id + '"">' +
                '<span>' + file.name + ' <em>(' + formatSize(file.size) + ')</em></span> <b></b><a class=""delete-file"" href=""javascript:void(0);"" onclick=""javascript:uploader.removeFile(uploader.getFile(\'' + file.id + '\')); $(\'#liFile' + file.id + '\').remove();""></a>' + '</li>');
            });

            up.refresh(); // Reposition Flash/Silverlight
            uploader.start();
        });

        uploader.bind('UploadProgress', function (up, file) {
            $('#liFile' + file.id + "" b"").html(file.percent + ""%"");
        });

        uploader.bind('Error', function (up, err) {
            if (err.code == -600)
                $('#filelist').append('<div class=""valid-error"">' + Localization_Error + ': ' + Localization_FileSizeIsGreaterThan + ' 100 MiB' + (err.file ? ', ' + Localization_File + ': ' + err.file.name : """") + '</div>');
            else
                $('#filelist').append('<div class=""valid-error"">' + Localization_Error + ': ' + err.code + ', ' + Localization_Message + ': ' + err.message + (err.file ? ', ' + Localization_File + ': ' + err.file.name : """") + '</div>');

            up.refresh(); // Reposition Flash/Silverlight
        });

        var total_upload_files = 0;

        uploader.bind('QueueChanged', function (up, files) {
            total_upload_files = uploader.files.length;
        });

        uploader.bind('FileUploaded', function (up, file) {
            $('#liFile' + file.id + "" b"").html(""100%"");
            filesUploaded = true;
            $.ajax({
                url: RQ_URL + ""/Customers/SetFilesToCustomer"",
                type: ""POST"",
                data: JSON.stringify({
                    id: ");

            
            #line 1417 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   // FileUploaded fires once per finished file, so three files produce three
                   // SetFilesToCustomer posts, each followed by a reload of the attachments grid.
                   // filesUploaded records that at least one upload completed, and a failed post
                   // shows its response text in an alert.
                   Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral(",\r\n                    identifierForAsyncAttachments: \'");

            
            #line 1418 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                               Write(Model.IdentifierForAsyncAttachments);

            
            #line default
            #line hidden
WriteLiteral(@"'
                }),
                dataType: ""json"",
                contentType: ""application/json; charset=utf-8"",
                success: function (g) {
                    $('#jqGridAttachments').trigger(""reloadGrid"");
                },
                error: function (error) { alert(error.responseText); }
            });
        });

        $(""#jqGridDescription"").jqGrid({
            url: '");

            
            #line 1430 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Descriptions grid, loading from CustomerDescriptions. Its labels go through
             // Html.Raw, so they land unencoded in single-quoted JavaScript strings and must not
             // contain a single quote.
             Write(Url.Action("CustomerDescriptions", new { id = Model.Id}));

            
            #line default
            #line hidden
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
              { label: '");

            
            #line 1434 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   Write(Html.Raw(LocalResources.Customer.Edit.Text));

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'Text', width: 250, formatter: textFormat },
              { label: '");

            
            #line 1435 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   Write(Html.Raw(LocalResources.Customer.Edit.DateAdd));

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'DateAdd', width: 150},
              { label: '");

            
            #line 1436 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   Write(Html.Raw(LocalResources.Customer.Edit.Submitter));

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'SubmitterFullName', width: 150, formatter: submitterFormat },
              {
                  label: """);

            
            #line 1438 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// Sorted by DateAdd, with 20 rows per page and a choice of 20, 30 or 50. loadComplete updates
// #messagescount and shows either the grid or its empty message, depending on whether reccount is
// 0.
WriteLiteral(@""",
                  name: ""actions"",
                  sortable: false,
                  formatter: myActionsDescription,
                  search: false,
                  width: 60
              },
            ],
            shrinkToFit: true,
            sortname: 'DateAdd',
            autowidth: true,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [20, 30, 50],
            loadComplete: function (data) {
                $("".editlink"").tooltipBS('hide');
                $(""#messagescount"").text(data.records);
                initBsTooltip();
                var ts = this;
                if (ts.p.reccount === 0) {
                    $(this).hide();
                    emptyMsgDecriptionsDiv.show();
                } else {
                    $(this).show();
                    emptyMsgDecriptionsDiv.hide();
                }
            },
            pager: ""#jqGridPagerDescription"",
        });
        emptyMsgDecriptionsDiv.insertAfter( $(""#jqGridDescription"").parent());
        $(""#jqGridDescription"").setGridWidth($(""#customerLogo"")[0].offsetWidth);
        $('#jqGridDescription').jqGrid('navGrid', ""#jqGridPagerDescription"", {
            search: false, // show search button on the toolbar
            add: false,
            edit: false,
            del: false,
            refresh: true
        });

        $(""#jqGridAttachments"").jqGrid({
            url: '");

            
            #line 1475 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Attachments grid, loading from CustomerAttachmentsGrid. The upload callback reloads
             // it after each finished file.
             Write(Url.Action("CustomerAttachmentsGrid", new { id = Model.Id}));

            
            #line default
            #line hidden
WriteLiteral(@"',
            mtype: ""GET"",
            styleUI: 'Bootstrap',
            datatype: ""json"",
            colModel: [
              { label: '");

            
            #line 1479 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   Write(Html.Raw(LocalResources.Customer.Edit.Text));

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'RealFileName', formatter: fileNameFormat, width: 200 },
              { label: '");

            
            #line 1480 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   Write(Html.Raw(LocalResources.Customer.Edit.Length));

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'ContentLength', formatter: fileSizeFormat, width: 90 },
              { label: '");

            
            #line 1481 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                   Write(Html.Raw(LocalResources.Customer.Edit.Type));

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'ContentType', width: 130 },
              {
                  label: """);

            
            #line 1483 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// loadComplete writes the total into #attachmentscount, replacing the model count shown at first.
// The delete handler that follows is delegated on #jqGrid, so it keeps working for rows re-created
// by every reload. It names the user from data-fullname and, on Yes, navigates to the link's href.
WriteLiteral(@""",
                  name: ""actions"",
                  sortable: false,
                  formatter: myActionsAttachments,
                  search: false,
                  width: 60
              },
            ],
            shrinkToFit: true,
            sortname: 'RealFileName',
            autowidth: true,
            height: 'auto',
            rowNum: 20,
            scrollOffset: 0,
            rowList: [20, 30, 50],
            loadComplete: function (data) {
                $(""#attachmentscount"").text(data.records);
                initBsTooltip();
                var ts = this;
                if (ts.p.reccount === 0) {
                    $(this).hide();
                    emptyMsgAttachmentsDiv.show();
                } else {
                    $(this).show();
                    emptyMsgAttachmentsDiv.hide();
                }
            },
            pager: ""#jqGridAttachmentsPager"",
        });
        emptyMsgAttachmentsDiv.insertAfter( $(""#jqGridAttachments"").parent());
        $(""#jqGridAttachments"").setGridWidth($(""#customerLogo"")[0].offsetWidth);
        $('#jqGridAttachments').jqGrid('navGrid', ""#jqGridAttachmentsPager"", {
            search: false, // show search button on the toolbar
            add: false,
            edit: false,
            del: false,
            refresh: true
        });

        $('#jqGrid').on(""click"", "".deleteLink"", function (e) {
            e.preventDefault();

            var targetUrl = $(this).attr(""href"");

            $('#lbUserToDelete').text($(this).data('fullname'));

            $(""#dialog-user-delete-confirm"").dialog({
                buttons: {
                    """);

            
            #line 1554 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
               // The Yes and No labels come from resources and become property names of the
               // buttons object, so each label is also the text on its button. Yes loads the
               // delete URL as a normal page request.
               Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        window.location.href = targetUrl;\r\n      " +
"              },\r\n                    \"");

            
            #line 1556 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// No only closes the dialog. Because the buttons object is rebuilt on every click, targetUrl
// always belongs to the link that was clicked last.
WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n                " +
"    }\r\n                }\r\n            });\r\n\r\n            $(\"#dialog-user-delete-confirm" +
"\").dialog(\"open\");\r\n        });\r\n\r\n");

            
            #line 1564 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
         // When the model names an active tab, a click is triggered on the anchor of the li at
         // that 1-based position. For example, ActiveTab 5 opens the tickets tab and, through that
         // tab's onclick, builds the tickets grid. The position counts the conditional tabs, as
         // described at the tab list.
         if (Model.ActiveTab != null) {

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral(@"
            $('#ulTabs li:nth-child(");

            
            #line 1566 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                 Write(Model.ActiveTab);

            
            #line default
            #line hidden
WriteLiteral(") a[role=\"tab\"]\').trigger(\'click\');\r\n            ");

WriteLiteral("\r\n");

            
            #line 1568 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 1569 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
         // The products grid script is emitted only with the product module, matching its pane;
         // without the module, #jqGridProducts does not exist.
         if (Model.IsProductModuleAvailable) {

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("\r\n                $(\"#jqGridProducts\").jqGrid({\r\n                    url: \'");

            
            #line 1571 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     // Loads product items for this customer by POST, passing the customer id as
                     // customerOrUserProvideKey.
                     Write(Url.Action("ProductItemsForCustomerOrUserProvideKeyListData", new { controller = "Products", customerOrUserProvideKey = Model.Id }));

            
            #line default
            #line hidden
// Id is the key column, so each row's id attribute is the product item id that the delete handler
// reads. productFormatter shows a font icon in ProductColor when ProductHasImage is false, and the
// product icon image otherwise. It links to the product edit page with customerId, openItemId and
// tab=Customers; myActionsProduct builds the same edit link plus a delete link.
WriteLiteral(@"',
                    mtype: ""POST"",
                    styleUI: 'Bootstrap',
                    datatype: ""json"",
                    colModel: [
                      { name: 'Id', hidden: true, key: true }, //this id gets onSelectRow/All
                      { label: 'Název produktu', name: 'ProductName', width: 100, sortable: false, formatter: productFormatter },
                      { label: 'Popis', name: 'Description', width: 150, sortable: false },
                      { label: 'Vlastní Pole', name: 'Fields', width: 150, sortable: false, formatter: productItemCustomFieldsFormatter },
                      {
                          label: """);

            
            #line 1585 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                           Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
// Delete reads the item id from the enclosing tr.jqgrow and, after confirmation, posts it to
// Products/DeleteProductItem. A Success response shows its message and reloads the grid; any other
// response shows the message as an error. always closes the dialog whether the post succeeds or
// fails, and a failure also alerts the response text.
WriteLiteral(@""",
                          name: ""actions"",
                          sortable: false,
                          formatter: myActionsProduct,
                          search: false,
                          width: 60
                      },
                    ],
                    shrinkToFit: true,
                    sortname: 'Product.Name',
                    autowidth: true,
                    height: 'auto',
                    rowNum: 20,
                    scrollOffset: 0,
                    rowList: [20, 30, 50],
                    loadComplete: function (data) {
                        $("".editlink"").tooltipBS('hide');
                        $(""#productsCount"").text(data.records);
                        initBsTooltip();
                        var ts = this;
                        if (ts.p.reccount === 0) {
                            $(this).hide();
                            emptyMsgProductsDiv.show();
                        } else {
                            $(this).show();
                            emptyMsgProductsDiv.hide();
                        }
                    },
                    pager: ""#jqGridPagerProducts"",
                });
                emptyMsgProductsDiv.insertAfter( $(""#jqGridProducts"").parent());
                $(""#jqGridProducts"").setGridWidth($(""#customerLogo"")[0].offsetWidth);
                $('#jqGridProducts').jqGrid('navGrid', ""#jqGridPagerProducts"", {
                    search: false, // show search button on the toolbar
                    add: false,
                    edit: false,
                    del: false,
                    refresh: true
                });

                $('#jqGridProducts').on(""click"", "".deleteProductLink"", function (e) {
                    e.preventDefault();
                    var id = $(this).closest('tr.jqgrow').attr(""id"");

                    $(""#dialog-delete-product-item-confirm"").dialog({
                        autoOpen: true,
                        modal: true,
                        buttons: {
                            ""Ano"": function () {
                                $.post(
                                    RQ_URL + '/Products/DeleteProductItem',
                                    { id: id },
                                    function (data) {
                                        if (data.Success) {
                                            ShowSuccess(data.Message);
                                            $(""#jqGridProducts"").trigger('reloadGrid');
                                        }
                                        else
                                            ShowError(data.Message);
                                    },
                                    ""json""
                                )
                                    .always(function () { $(""#dialog-delete-product-item-confirm"").dialog(""close""); })
                                    .fail(function (error) { alert(error.responseText); })
                                    .done(function () {
                                    });
                            },
                            ""Ne"": function () {
                                $(this).dialog(""close"");
                            }
                        }
                    });
                });
            ");

WriteLiteral("\r\n");

            
            #line 1655 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
        }

            
            #line default
            #line hidden
// formatRole switches on the numeric role written from RolesEnum. A row whose Role equals the
// Operator value, for example, shows that role's abbreviation with its full localized name as
// tooltip. A null role shows '-'.
WriteLiteral("\r\n    }); //end document ready\r\n\r\n    function formatRole(cellValue, options, rowO" +
"bject) {\r\n        switch (rowObject.Role)\r\n        {\r\n            case ");

            
            #line 1661 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             Write((int)RolesEnum.Administrator);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                return \'<span title=\"");

            
            #line 1662 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                      Write(Languages.GetText(RolesEnum.Administrator));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 1662 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                     Write(RolesR.RoleEnum2Abbrev(RolesEnum.Administrator));

            
            #line default
            #line hidden
WriteLiteral("</span>\';\r\n\r\n            case ");

            
            #line 1664 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             Write((int)RolesEnum.Operator);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                return \'<span title=\"");

            
            #line 1665 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                      Write(Languages.GetText(RolesEnum.Operator));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 1665 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                    Write(RolesR.RoleEnum2Abbrev(RolesEnum.Operator));

            
            #line default
            #line hidden
WriteLiteral("</span>\';\r\n\r\n            case ");

            
            #line 1667 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             Write((int)RolesEnum.SuperOperator);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                return \'<span title=\"");

            
            #line 1668 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                      Write(Languages.GetText(RolesEnum.SuperOperator));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 1668 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                      Write(RolesR.RoleEnum2Abbrev(RolesEnum.SuperOperator));

            
            #line default
            #line hidden
WriteLiteral("</span>\';\r\n\r\n            case ");

            
            #line 1670 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             Write((int)RolesEnum.SmartUser);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                return \'<span title=\"");

            
            #line 1671 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                      Write(Languages.GetText(RolesEnum.SmartUser));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 1671 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                       Write(RolesR.RoleEnum2Abbrev(RolesEnum.SmartUser));

            
            #line default
            #line hidden
WriteLiteral("</span>\';\r\n\r\n            case ");

            
            #line 1673 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             Write((int)RolesEnum.EndUser);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                return \'<span title=\"");

            
            #line 1674 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                      Write(Languages.GetText(RolesEnum.EndUser));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 1674 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                           Write(RolesR.RoleEnum2Abbrev(RolesEnum.EndUser));

            
            #line default
            #line hidden
// initTicketGrid builds the tickets grid once. beforeRequest cancels the grid's first request and,
// 100 ms later, calls triggerToolbar, so a request goes out with the filter toolbar values. The
// areFiltersDefaulted flag on the grid lets every later request pass, so both the reloadGrid at
// the end and the delayed triggerToolbar reach the server.
WriteLiteral("</span>\';\r\n\r\n            case null:\r\n                return \'-\';\r\n        }\r\n   " +
" }\r\n\r\n    var ticketGridWasInit = false;\r\n\r\n    function initTicketGrid(){\r\n        if" +
"(!ticketGridWasInit)\r\n        {\r\n            ticketGridWasInit = true;\r\n            $(" +
"\"#jqGridTickets\").jqGrid({\r\n                beforeRequest: function () {\r\n                 " +
"   var $requestGrid = $(this);\r\n                    if ($requestGrid.data(\'areFiltersDef" +
"aulted\') !== true) {\r\n                        $requestGrid.data(\'areFiltersDefaulted\', t" +
"rue);\r\n                        setTimeout(function () { $requestGrid[0].triggerToolbar(); }, " +
"100);\r\n                        return false;\r\n                    }\r\n                " +
"    return true;\r\n                },\r\n                url: \'");

            
            #line 1701 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                 // Loads by GET from GetAllTicketsOfCustomer with the customer id. The response
                 // also carries the two ticket totals that loadComplete reads.
                 Write(Url.Action("GetAllTicketsOfCustomer", new { id = Model.Id, controllerName = "Tickets"}));

            
            #line default
            #line hidden
WriteLiteral(@"',
                mtype: ""GET"",
                styleUI: 'Bootstrap',
                datatype: ""json"",
                colModel: [
                  { label: '");

            
            #line 1705 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.ID);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'TicketREF', width: 110, formatter: ticketIdRefFormat},
                  { label: '");

            
            #line 1706 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.CreatedDate);

            
            #line default
            #line hidden
// The creation-date filter uses a datepicker. On Enter, or when the field loses focus, a value
// that validDateInput rejects is cleared.
WriteLiteral(@"', name: 'CreateDate', formatter: createDateFormat, width: 160,
                      searchoptions: {
                          dataInit: function(element){
                              $(element).datepicker({ });
                              $(element).keypress(function(e) {
                                  if(e.which == 13) {
                                      if(!validDateInput($(element).val())){
                                          $(element).val("""");
                                      }
                                  }
                              });
                              $(element).blur(function(e) {
                                  if(!validDateInput($(element).val())){
                                      $(element).val("""");
                                  }
                              });
                          }
                      }
                  },
                  { label: '");

            
            #line 1730 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.Subject);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'Subject', formatter: subjectFormat, width: 150},
                  { label: '");

            
            #line 1731 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.Solver);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'SolverFullName', formatter: solverFormat, width: 150},
                  { label: '");

            
            #line 1732 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.SubmitterFullName);

            
            #line default
            #line hidden
WriteLiteral(@"', name: 'SubmitterFullName', formatter: submitterFormat, width: 150},
                  { label: '");

            
            #line 1733 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.TicketType);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketType\', formatter: ticketTypeFormat, stype: \'select\', searchoption" +
"s:{ sopt:[\'eq\'], value: \':\' + Localization_All+\'");

            
            #line 1733 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                     // Option string taken from ticketTypes and prefixed
                                                                                                                                     // in the script with ':' and the 'all' text. It is
                                                                                                                                     // written raw, so the localized texts stay unencoded
                                                                                                                                     // inside the single-quoted string.
                                                                                                                                     Write(Html.Raw(ticketTypes));

            
            #line default
            #line hidden
WriteLiteral("\' }, width: 180},\r\n                  //{ label: \'");

            
            #line 1734 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.State);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'TicketSummaryState\', formatter: ticketSummaryStateFormat, stype: \'sele" +
"ct\', searchoptions: { sopt: [\'eq\'], value: \':\' + Localization_All + \'");

            
            #line 1734 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                                                                                                              Write(Html.Raw(ticketStates));

            
            #line default
            #line hidden
WriteLiteral("\' }, width: 180 }\r\n                  { label: \'");

            
            #line 1735 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                       Write(LocalResources.Customer.Edit.State);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'Closed\', stype: \'select\', searchoptions: { sopt:[\'eq\'], value: \':\' + Lo" +
"calization_All+\'");

            
            #line 1735 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                                                                                                                                 // Closed-filter options taken from isClosed, which
                                                                                                                                 // for example give ':All;false:Open;true:Closed' in
                                                                                                                                 // the browser.
                                                                                                                                 Write(Html.Raw(isClosed));

            
            #line default
            #line hidden
// gridComplete adds the class gray to each row whose Closed cell text equals the given literal.
// loadComplete shows the 'not all tickets' note only when totalTicketCountWithOutWhereRight
// differs from totalTicketCount; for example, totals of 12 and 9 display '9 / 12'. The filter
// toolbar is added only after the grid exists, and the grid is then sized to #customerLogo.
WriteLiteral(@"' }, width: 180}
                ],
                shrinkToFit: true,
                sortname: 'CreateDate',
                sortorder: ""desc"",
                autowidth: true,
                viewrecords: true,
                height: 'auto',
                rowNum: 20,
                scrollOffset: 0,
                rowList: [20, 30, 50],
                gridComplete: function () {
                    var ids = $(this).jqGrid(""getDataIDs""), l = ids.length, i, rowid, status;
                    for (i = 0; i < l; i++) {
                        rowid = ids[i];
                        // get data from some column ""readStatus""
                        status = $(this).jqGrid(""getCell"", rowid, ""Closed"");
                        // or get data from some
                        //var rowData = $(this).jqGrid(""getRowData', rowid);

                        // now you can set css on the row with some
                        if (status == ""Uzavřeno"") {
                            var d = $('#jqGridTickets').find('#' + $.jgrid.jqID(rowid));
                            $('#jqGridTickets').find('#' + $.jgrid.jqID(rowid)).addClass('gray');
                        }
                    }
                },
                loadComplete: function (data) {
                    initBsTooltip();
                    $("".not-see-all-tickets"").toggle(data.totalTicketCountWithOutWhereRight != data.totalTicketCount);
                    $(""#NumberOfTicketsForCustomer"").text(data.totalTicketCountWithOutWhereRight);
                    $(""#NumberOfTicketsCustomerWhichYouSee"").text(data.totalTicketCount);
                    var ts = this;
                    if (ts.p.reccount === 0) {
                        $(this).hide();
                        emptyMsgTicketsDiv.show();
                    } else {
                        $(this).show();
                        emptyMsgTicketsDiv.hide();
                    }
                },
                pager: ""#jqGridPagerTickets"",
            });

            $('#jqGridTickets').jqGrid('filterToolbar');

            emptyMsgTicketsDiv.insertAfter( $(""#jqGridTickets"").parent());
            $(""#jqGridTickets"").setGridWidth($(""#customerLogo"")[0].offsetWidth);


            $('#jqGridTickets').jqGrid('navGrid', ""#jqGridPagerTickets"", {
                search: false, // show search button on the toolbar
                add: false,
                edit: false,
                del: false,
                refresh: true
            });
            $(""#jqGridTickets"").trigger('reloadGrid');
        }
    }

    function productFormatter(cellValue, options, rowObject) {
        var html = rowObject.ProductHasImage == false ? ""<i class='"" + rowObject.ProductFontIcon + ""' style='color:"" + rowObject.ProductColor + ""'></i> "" : ""<img src = '"" + RQ_URL + ""/Products/GetProductIcon/"" + rowObject.ProductId + ""' /> "";
        html += ""<a href='"" + RQ_URL + ""/Products/Edit/"" + rowObject.ProductId + ""?customerId="" + customerId + ""&openItemId="" + rowObject.Id + ""&tab=Customers'>"" + cellValue + ""</a>"";
        return html;
    }

    function myActionsProduct(cellValue, options, rowObject) {
        var actionHtml = ""<a data-toggle='tooltip' title='"" + Localization_Edit + ""' class='editLink jqgrid-bootstrap-table-edit' href='"" + RQ_URL + ""/Products/Edit/"" + rowObject.ProductId + ""?openItemId="" + rowObject.Id + ""&customerId="" + customerId + ""&tab=Customers'><i class=\""fa fa-pencil-square-o fa-lg fa-fw\""></i></a>"";
        actionHtml += ""<a class='deleteProductLink jqgrid-bootstrap-table-delete' data-toggle='tooltip' title='"" + Localization_Delete + ""' href='javascript:void(0);'><i class=\""fa fa-trash-o fa-lg fa-fw\""></i></a>"";
        return actionHtml;
    }

    function SelectUserRowEvent(id, isSelected) {
        if (isSelected) {
            //item selected, add index to array
            if (selectedGuids.indexOf(id) == -1) {
                selectedGuids.push(id);
            }
        }
        else {
            //item deselected, remove from array
            var index = selectedGuids.indexOf(id)

            if (index != -1) {
                selectedGuids.splice(index, 1);
            }
        }
        if ($(""#TotalNumberOfUserRows"").length > 0) {
            $(""#TotalNumberOfUserRows"").text(""("" + selectedGuids.length + "")"");
        } else {
            $(""#jqgh_jqGrid_cb"").append(""<span id='TotalNumberOfUserRows'>("" + selectedGuids.length + "")</span>"");
        }
        if (selectedGuids.length == 0 && $(""#TotalNumberOfUserRows"").length > 0) {
            $(""#TotalNumberOfUserRows"").remove();
        }
        $('.js-global-action-grid-users-buttons').prop('disabled', selectedGuids.length == 0);
    }

    function ShowDisableUsersConfirmDialog() {
        $(""#disableUsersConfirmDialog"").dialog({
            buttons: [
                {
                    text: """);

            
            #line 1840 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Bulk disable. The buttons are reassigned each time the dialog is opened. OK posts
             // selectedGuids to Customers/DisableUsers between OnAjaxBegin and OnAjaxComplete.
             // Non-empty Success and Error texts are shown separately, so one response can report
             // both.
             Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
// complete runs after success and after error alike. It clears selectedGuids, disables the bulk
// buttons, removes the '(n)' counter, reloads the users grid and closes the dialog, so a failed
// request also drops the selection.
WriteLiteral(@""",
                    click: function () {
                        OnAjaxBegin();
                        $.ajax({
                            url: RQ_URL + '/Customers/DisableUsers',
                            data: {
                                selectedGuids: selectedGuids,
                            },
                            type: ""POST"",
                            success: function (data) {
                                if (data.Success.length > 0)
                                    ShowSuccess(data.Success);

                                if (data.Error.length > 0)
                                    ShowError(data.Error);
                            },
                            error: function (error) { alert(error.responseText); },
                            complete: function () {
                                OnAjaxComplete();
                                selectedGuids = [];
                                $('.js-global-action-grid-users-buttons').prop('disabled', true);
                                if ($(""#TotalNumberOfUserRows"").length > 0) {
                                    $(""#TotalNumberOfUserRows"").remove();
                                }
                                $('#jqGrid').trigger(""reloadGrid"");
                                $(""#disableUsersConfirmDialog"").dialog(""close"");
                            }
                        });
                    },
                    class: ""btn-danger""
                },
                {
                    text: """);

            
            #line 1872 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Cancel only closes the dialog. The statement after the function runs once when the script loads
// and creates the dialog with autoOpen false; the markup sits above the script, so it already
// exists at that point.
WriteLiteral(@""",
                    click: function () {
                        $(""#disableUsersConfirmDialog"").dialog(""close"");
                    }
                }
            ]
        });

        $(""#disableUsersConfirmDialog"").dialog(""open"");
    }

    $(""#disableUsersConfirmDialog"").dialog({
        autoOpen: false,
        modal: true,
        resizable: false,
        width: 'auto',
    });

    function ShowEnableUsersConfirmDialog() {
        $(""#enableUsersConfirmDialog"").dialog({
            buttons: [
                {
                    text: """);

            
            #line 1898 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
             // Bulk enable mirrors the disable dialog and posts the same selectedGuids to
             // Customers/EnableUsers.
             Write(GlobalResources.Global.OK);

            
            #line default
            #line hidden
// Its complete handler resets selection, counter and buttons exactly like the disable path,
// whatever the outcome of the request.
WriteLiteral(@""",
                    click: function () {
                        OnAjaxBegin();
                        $.ajax({
                            url: RQ_URL + '/Customers/EnableUsers',
                            data: {
                                selectedGuids: selectedGuids,
                            },
                            type: ""POST"",
                            success: function (data) {
                                if (data.Success.length > 0)
                                    ShowSuccess(data.Success);

                                if (data.Error.length > 0)
                                    ShowError(data.Error);
                            },
                            error: function (error) { alert(error.responseText); },
                            complete: function () {
                                OnAjaxComplete();
                                selectedGuids = [];
                                $('.js-global-action-grid-users-buttons').prop('disabled', true);
                                if ($(""#TotalNumberOfUserRows"").length > 0) {
                                    $(""#TotalNumberOfUserRows"").remove();
                                }
                                $('#jqGrid').trigger(""reloadGrid"");
                                $(""#enableUsersConfirmDialog"").dialog(""close"");
                            }
                        });
                    },
                    class: ""btn-danger""
                },
                {
                    text: """);

            
            #line 1930 "Compiled/Views/Customers/Edit/_Page_Views_Customers_Edit_cshtml.cshtml"
                     Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Creates the enable dialog hidden at script load, the same way as the disable one.
// ShowEnableUsersConfirmDialog later sets its buttons and opens it.
WriteLiteral(@""",
                    click: function () {
                        $(""#enableUsersConfirmDialog"").dialog(""close"");
                    }
                }
            ]
        });

        $(""#enableUsersConfirmDialog"").dialog(""open"");
    }

    $(""#enableUsersConfirmDialog"").dialog({
        autoOpen: false,
        modal: true,
        resizable: false,
        width: 'auto',
    });
</script>");

        }
    }
}
#pragma warning restore 1591
