/*
 * Renders a hidden modal for changing a ticket's submitter or customer, three helper dialogs, and
 * the script that drives all four. Execute writes the markup first and the script last, so that
 * the script's id and class selectors find their elements once the document is ready. The main
 * dialog is filled and opened only by OpenChangeSubmitterOrCustomerDialog, whose response fills
 * every dropdown and sets which block is visible. That function also stores the selected user in
 * script-level variables. LoadSubmitters_CustomerUsers later uses them, when the customer changes,
 * to offer adding that user to the new customer. Save posts the chosen user and customer to
 * ChangeSubmitter.
 */
namespace ASP {
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using RequestorWebMVC;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    using GlobalResources;

    // Razor view over TicketViewModel, but the only model member it reads is TicketType, which
    // decides whether the customer-user row is written. Every other value comes from localized
    // resources, URL helpers or the script's own AJAX calls.
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
#line hidden
    public class _Page_Views_Tickets__TicketView_ChangeSubmitterOrCustomer_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel> {
        public _Page_Views_Tickets__TicketView_ChangeSubmitterOrCustomer_cshtml() {
        }
        /// <summary>
        /// Casts the current HttpContext's application instance to global_asax, so the cast throws
        /// InvalidCastException if the running application object is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Emits the output strictly in order: main dialog, add-user confirmation, registration
        /// container, registration result container, then the script. Moving the script above the
        /// markup would still work only because every handler is bound inside document ready.
        /// </summary>
        public override void Execute() {






// The main dialog starts with the hidden class and is shown only as a jQuery UI dialog that the
// script sets up with autoOpen false.
WriteLiteral("\r\n\r\n\r\n<div");

WriteLiteral(" id=\"dialog-change-submitter-or-customer\"");

// WriteAttribute writes the localized dialog caption as the title attribute, HTML-encoded, which
// jQuery UI takes as the dialog's heading.
WriteAttribute("title", Tuple.Create(" title=\"", 264), Tuple.Create("\"", 359)
, Tuple.Create(Tuple.Create("", 272), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.ChangeSubmitterOrCustomer
, 272), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"form-horizontal\"");

WriteLiteral(">\r\n        <div");

// Rows in this block are the ones BindToCustomer(false) shows and BindToCustomer(true) hides, so
// they apply only while the bind-customer checkbox is unchecked.
WriteLiteral(" class=\"not-to-bind-customer\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                <label");

WriteLiteral(" for=\"inputPassword3\"");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 28 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                   Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.Submitter);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                <div");

WriteLiteral(" class=\"col-md-9\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 30 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
               // The script binds to the explicit id passed in htmlAttributes, not to the first
               // argument. Its change handler and the Save button read this control's selection by
               // that id.
               Write(Html.UsersAjaxSelect2("SubmitterChange-SubmitterUserProviderKey_All", selectList: null, 
                                           htmlAttributes: new { id = "ddlSubmitterChange-SubmitterUserProviderKey_All", @class = "form-control", placeholder = Global.Search },
                                           width: "100%", 
                                           showCustomerName: true,
                                           showEmail: true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-1\"");

WriteLiteral(" style=\"margin-left: -25px;\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"actions inline btn-group\"");

WriteLiteral(" role=\"group\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" type=\"button\"");

// Both add-user buttons share this class, and one click handler bound by class serves both. Keep
// the class on any new button that should open the registration dialog.
WriteLiteral(" class=\"btn btn-default btn-sm bt-submitter-change-add-new-user\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1370), Tuple.Create("\"", 1447)
, Tuple.Create(Tuple.Create("", 1378), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.NewUser
, 1378), false)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus fa-fw\"");

WriteLiteral("></i></button>\r\n                    </div>\r\n                </div>\r\n            </d" +
"iv>\r\n            <div");

// Stays hidden until the change handler on the all-users dropdown sees a selected user with more
// than one customer. Save then reads its select as the customer id whenever the checkbox is
// unchecked.
WriteLiteral(" id=\"divManyCustomers\"");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(" hidden=\"hidden\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-9\"");

WriteLiteral(">\r\n                    <select");

WriteLiteral(" id=\"ddlManyCustomers\"");

WriteLiteral("></select>\r\n                    <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 41 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                  Write(LocalResources.Tickets.NewTicket.SelectCustomerInfo);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </d" +
"iv>\r\n        <div");

// OpenChangeSubmitterOrCustomerDialog toggles this row: it is visible only when the response
// reports that a customer exists or that the ticket already has a CustomerId.
WriteLiteral(" id=\"divBindCustomer\"");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n                    <label><input");

// Changing this checkbox switches between the two blocks. Its checked state also decides which
// dropdowns Save and the add-user confirmation read.
WriteLiteral(" id=\"cbSubmitterChange-BindCustomer\"");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral("> ");

            
            #line 48 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                                                                Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.BindCustomer);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div");

// Rows with the bind-customer class are shown only while the checkbox is checked. The
// customer-user row written further down carries the same class.
WriteLiteral(" class=\"form-group bind-customer\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" for=\"inputEmail3\"");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 52 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.Customer);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 54 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
           // Holds the customer list. The script treats a value of -1 as "no customer", sending
           // null instead of -1 as the customerId filter when searching customer users.
           Write(Html.CustomersAjaxSelect2("ddlSubmitterChange-Customers", null, new { id = "ddlSubmitterChange-Customers" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"form-group bind-customer\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" for=\"inputPassword3\"");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

            
            #line 57 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                   Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.Submitter);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-2\"");

WriteLiteral(">\r\n                <input");

// Both radios share the name groupSubmitterType, so checking one clears the other. The Save
// handler uses only the customer radio's state to pick between the two submitter dropdowns.
WriteLiteral(" id=\"radioSubmitterChange-ByOperator\"");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" value=\"Operator\"");

WriteLiteral(" name=\"groupSubmitterType\"");

WriteLiteral(" ");

            
            #line 59 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"

            
            #line default
            #line hidden
WriteLiteral(" />\r\n                <label");

WriteLiteral(" for=\"radioSubmitterChange-ByOperator\"");

WriteLiteral(">");

            
            #line 60 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                                     Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.Operator);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"col-md-8\"");

WriteLiteral(">\r\n                <select");

// Starts empty and is filled twice: with data.Operators when the dialog loads, and by select2's
// AJAX search limited to operators.
WriteLiteral(" id=\"ddlSubmitterChange-SubmitterUserProviderKey_Operator\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral("></select>\r\n            </div>\r\n        </div>\r\n\r\n");

            
            #line 64 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
        // Only Incident and ServiceRequest tickets get the customer-user radio, dropdown and add
        // button. For other types the script finds no customer radio, so it always checks the
        // operator radio.
        if (Model.TicketType == Requestor.Domain.Model.Enumerations.TicketTypeEnum.Incident || Model.TicketType == Requestor.Domain.Model.Enumerations.TicketTypeEnum.ServiceRequest)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"form-group bind-customer\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-2\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" id=\"radioSubmitterChange-ByCustomer\"");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" value=\"CustomerUser\"");

WriteLiteral(" name=\"groupSubmitterType\"");

WriteLiteral(" />\r\n                    <label");

WriteLiteral(" for=\"radioSubmitterChange-ByCustomer\"");

WriteLiteral(">");

            
            #line 70 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                                           Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.User);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-7\"");

WriteLiteral(">\r\n                    <select");

WriteLiteral(" id=\"ddlSubmitterChange-SubmitterUserProviderKey_Customer\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral("></select>\r\n                    <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral("></div>\r\n                </div>\r\n                <div");

WriteLiteral(" class=\"col-md-1\"");

WriteLiteral(" style=\"margin-left: -25px;\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"actions inline btn-group\"");

WriteLiteral(" role=\"group\"");

WriteLiteral(">\r\n                        <button");

// Its id lets SelectByCustomerRadio enable and SelectByOperatorRadio disable this button. The
// shared class still routes its click to the registration dialog.
WriteLiteral(" id=\"btSubmitterChangeNewUserCustomer\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm btn-sm bt-submitter-change-add-new-user\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4738), Tuple.Create("\"", 4815)
, Tuple.Create(Tuple.Create("", 4746), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.NewUser
, 4746), false)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus fa-fw\"");

WriteLiteral("></i></button>\r\n                    </div>\r\n                </div>\r\n\r\n            <" +
"/div>\r\n");

            
            #line 83 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
        }

        
        #line default
        #line hidden
WriteLiteral("\r\n    </div>\r\n\r\n\r\n\r\n    <div");

// Hidden whenever OpenChangeSubmitterOrCustomerDialog runs. The Save handler shows it when the
// chosen user key is null, empty or only whitespace, and then posts nothing.
WriteLiteral(" id=\"lbErrorNoUser\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

            
            #line 90 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.NoUserSelected);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

WriteLiteral("</div> \r\n\r\n<div");

// Confirmation dialog asking whether to add the current submitter to the newly chosen customer.
// LoadSubmitters_CustomerUsers fills its name spans and opens it.
WriteLiteral(" id=\"dialog-change-submitter-or-customer-add-user\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5191), Tuple.Create("\"", 5278)
, Tuple.Create(Tuple.Create("", 5199), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.AddUserToCustomer
, 5199), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 94 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                         Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.User);

            
            #line default
            #line hidden
// The &quot; entities render literal quotation marks around the user name and customer name that
// the script places in the spans.
WriteLiteral(" &quot;<span");

WriteLiteral(" class=\"change-submitter-or-customer-add-user-fullname\"");

WriteLiteral("></span>&quot; ");

            
            #line 94 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                                                                                                                                                                                                                                            Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.isNotAUserOfCustomerOf);

            
            #line default
            #line hidden
WriteLiteral(" &quot;<span");

WriteLiteral(" class=\"change-submitter-or-customer-add-user-customername\"");

WriteLiteral("></span>&quot;.</p>\r\n    <p>");

            
            #line 95 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
  Write(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.DoYouWantToAddUserToCustomer);

            
            #line default
            #line hidden
WriteLiteral(" &quot;<span");

WriteLiteral(" class=\"change-submitter-or-customer-add-user-customername\"");

WriteLiteral("></span>&quot;?</p>\r\n</div>\r\n\r\n<div");

// Empty container: the add-user click handler first fills it with a loading spinner, then replaces
// that with the registration form fetched from the server.
WriteLiteral(" id=\"dialogAddNewUser\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5937), Tuple.Create("\"", 6017)
, Tuple.Create(Tuple.Create("", 5945), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.CreateUser
, 5945), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">        \r\n</div>\r\n\r\n<div");

// Receives the HTML returned by a successful registration in OnRegisterUserSuccess, which opens it
// as a confirmation dialog.
WriteLiteral(" id=\"dialogAddNewUserComplete\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6088), Tuple.Create("\"", 6168)
, Tuple.Create(Tuple.Create("", 6096), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer.CreateUser
, 6096), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n</div>\r\n\r\n\r\n");

WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

// Sets ticketCustomer to -1 until dialog data arrives and configures the many-customers select2
// with markup escaping turned off. On every change of the all-users dropdown, the handler first
// empties and hides that list, so a previous user's customers never linger. It shows the list
// again only when the first selected item has a customers array longer than one: two customers
// show it, one or none leave it hidden.
WriteLiteral(">\r\n    var ticketCustomer = -1;\r\n\r\n    $(document).ready(function () {\r\n\r\n        // p" +
"okud ma uzivatel vice spolecnosti\r\n        $(\'#ddlManyCustomers\').select2({\r\n   " +
"         allowClear: false,\r\n            width: \'100%\',\r\n            templateRes" +
"ult: formatCustomerItem,\r\n            templateSelection: formatCustomerItem,\r\n " +
"           escapeMarkup: function(m) { return m; },\r\n        });\r\n\r\n        $(\"#" +
"ddlSubmitterChange-SubmitterUserProviderKey_All\").change(function () {\r\n           " +
" var submitterHasManyCustomers = $(this).select2(\'data\')[0] && $(this).select2(\'dat" +
"a\')[0].customers != null && $(this).select2(\'data\')[0].customers.length > 1;\r\n    " +
"        $(\'#ddlManyCustomers\').empty();\r\n            $(\'#divManyCustomers\').hide();" +
"\r\n\r\n            if (submitterHasManyCustomers) {\r\n                setManyCustomer" +
"s($(this).select2(\'data\')[0].customers, \'ddlManyCustomers\');\r\n                $" +
"(\'#divManyCustomers\').show();\r\n            }\r\n        });\r\n        // end - pokud" +
" ma uzivatel vice spolecnosti\r\n\r\n\r\n        $(\"#ddlSubmitterChange-SubmitterUserPr" +
"oviderKey_Operator\").select2({\r\n            width: \'100%\',\r\n            minimumIn" +
"putLength: 0,\r\n            placeholder: \"");

            
            #line 172 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                     // Write HTML-encodes the localized placeholder text before it lands inside
                     // the JavaScript string literal.
                     Write(GlobalResources.Global.Search);

            
            #line default
            #line hidden
// Operator search sends pages of 10, using select2's page number or 1, and asks only for active
// operators. processResults takes the page number from the server and reports more pages while
// PageNum times PageSize is below Total. With Total 25, page 2 gives 20 < 25, so it loads more;
// page 3 gives 30 < 25, which is false and stops.
WriteLiteral("\",\r\n            ajax: {\r\n                url: RQ_URL + \'/Account/UsersForSele" +
"ct2Ajax\',\r\n                type: \"POST\",\r\n                dataType: \'json\',\r\n     " +
"           delay: 250,\r\n                data: function (params) {\r\n                " +
"    return {\r\n                        pageSize: 10,\r\n                        pageNum: " +
"params.page || 1,\r\n                        term: params.term,\r\n                      " +
"  activeOnly: true,\r\n                        includeEndUsers: false,\r\n               " +
"         includeSmartUsers: false,\r\n                        includeOperators: true,\r" +
"\n                        showEmail: true,\r\n                    };\r\n                " +
"},\r\n                processResults: function (data, params) {\r\n                   " +
" params.page = data.PageNum;\r\n\r\n                    return {\r\n                   " +
"     results: data.Results,\r\n                        pagination: {\r\n               " +
"             more: (data.PageNum * data.PageSize) < data.Total\r\n                     " +
"   }\r\n                    };\r\n                },\r\n                cache: true,\r\n     " +
"       },\r\n            escapeMarkup: function (markup) { return markup; },\r\n        " +
"    templateResult: formatUsersForSelect2AjaxData,\r\n            templateSelection: f" +
"ormatUsersForSelect2AjaxElement,\r\n        });\r\n\r\n        $(\"#ddlSubmitterChange-Sub" +
"mitterUserProviderKey_Customer\").select2({\r\n            width: \'100%\',\r\n           " +
" minimumInputLength: 0,\r\n            placeholder: \"");

            
            #line 213 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                     Write(GlobalResources.Global.Search);

            
            #line default
            #line hidden
// Customer-user search asks for end users and smart users, not operators, and filters by the
// selected customer unless its value is -1. The main dialog is then configured with autoOpen false
// and appended to #ticketViewForm, so it stays inside that element while modal.
WriteLiteral("\",\r\n            ajax: {\r\n                url: RQ_URL + \'/Account/UsersForSele" +
"ct2Ajax\',\r\n                type: \"POST\",\r\n                dataType: \'json\',\r\n     " +
"           delay: 250,\r\n                data: function (params) {\r\n                " +
"    return {\r\n                        pageSize: 10,\r\n                        pageNum: " +
"params.page || 1,\r\n                        term: params.term,\r\n                      " +
"  activeOnly: true,\r\n                        includeEndUsers: true,\r\n                  " +
"      includeSmartUsers: true,\r\n                        includeOperators: false,\r\n   " +
"                     customerId: $(\'#ddlSubmitterChange-Customers\').val() != -1 ? $(" +
"\'#ddlSubmitterChange-Customers\').val() : null,\r\n                        showEmail: t" +
"rue,\r\n                    };\r\n                },\r\n                processResults: f" +
"unction (data, params) {\r\n                    params.page = data.PageNum;\r\n\r\n       " +
"             return {\r\n                        results: data.Results,\r\n               " +
"         pagination: {\r\n                            more: (data.PageNum * data.PageS" +
"ize) < data.Total\r\n                        }\r\n                    };\r\n              " +
"  },\r\n                cache: true,\r\n            },\r\n            escapeMarkup: fun" +
"ction (markup) { return markup; },\r\n            templateResult: formatUsersForSele" +
"ct2AjaxData,\r\n            templateSelection: formatUsersForSelect2AjaxElement,\r\n      " +
"  });\r\n\r\n        $(\"#dialog-change-submitter-or-customer\").dialog({\r\n            a" +
"utoOpen: false,\r\n            resizable: false,\r\n            appendTo: \"#ticketViewF" +
"orm\",\r\n            width: 800,\r\n            height: \"auto\",\r\n            modal: tr" +
"ue,\r\n            buttons: {\r\n                \"");

            
            #line 257 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                 // The Save button's label comes from the global resources and becomes the
                 // property name in the jQuery UI buttons object.
                 Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
// Save picks the user key in two steps. With the checkbox checked, the customer radio selects the
// customer-user dropdown and otherwise the operator dropdown is used; with it unchecked, the
// all-users dropdown is used. The customer id likewise comes from the customer dropdown when
// checked, and otherwise from the many-customers list, which may be empty.
WriteLiteral("\": function () {\r\n\r\n                    var userProviderKey;\r\n\r\n          " +
"          if ($(\'#cbSubmitterChange-BindCustomer\').is(\':checked\')) {\r\n               " +
"         if ($(\'#radioSubmitterChange-ByCustomer\').is(\':checked\')) {\r\n               " +
"             userProviderKey = $(\'#ddlSubmitterChange-SubmitterUserProviderKey_Customer" +
"\').val();\r\n                        }\r\n                        else {\r\n               " +
"             userProviderKey = $(\'#ddlSubmitterChange-SubmitterUserProviderKey_Opera" +
"tor\').val();\r\n                        }\r\n                    }\r\n                    " +
"else {\r\n                        userProviderKey = $(\'#ddlSubmitterChange-Submitte" +
"rUserProviderKey_All\').val();\r\n                    }\r\n\r\n                    var cus" +
"tomerId;\r\n\r\n                    if ($(\'#cbSubmitterChange-BindCustomer\').is(\':chec" +
"ked\')) {\r\n                        customerId = $(\'#ddlSubmitterChange-Customers\')." +
"val();\r\n                    }\r\n                    else {\r\n                       " +
" customerId = $(\'#ddlManyCustomers\').val();\r\n                    }\r\n\r\n             " +
"       if (userProviderKey == null || !userProviderKey.trim()) {\r\n                 " +
"       $(\'#lbErrorNoUser\').show();\r\n                    }\r\n                    else" +
" {\r\n                        $.post(\r\n                            \'");

            
            #line 299 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                             // Url.Action resolves ChangeSubmitter against the current request's
                             // controller, and the resulting path is HTML-encoded into the script.
                             Write(Url.Action("ChangeSubmitter"));

            
            #line default
            #line hidden
// Posts ticketId, which this script reads but never declares, along with the chosen customer and
// user. A success with nochange only shows the server message, any other success reloads the page,
// and a failure flag shows the error. The done callback closes the dialog after every successful
// HTTP response, even when data.success is false; transport failures alert the response text
// instead.
WriteLiteral("\',\r\n                            {\r\n                                ticketId: ti" +
"cketId,\r\n                                customerId: customerId,\r\n                 " +
"               userProviderKey: userProviderKey,\r\n                            },\r\n    " +
"                        function (data) {\r\n                                if (data.s" +
"uccess) {\r\n                                    if (data.nochange) {\r\n                 " +
"                       ShowInformation(data.message);\r\n                               " +
" }\r\n                                    else {\r\n                                      " +
"  location.reload();\r\n                                    }\r\n                       " +
"         }\r\n                                else {\r\n                                 " +
"   ShowError(data.message);\r\n                                }\r\n                     " +
"       },\r\n                            \"json\"\r\n                            )\r\n       " +
"                     .fail(function (error) { alert(error.responseText); })\r\n         " +
"                   .done(function () { $(\"#dialog-change-submitter-or-customer\").dial" +
"og(\"close\"); });\r\n                    }\r\n                },\r\n                \"");

            
            #line 325 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                 // Cancel closes the dialog and keeps its field values, so reopening without a
                 // fresh load would show the same selections.
                 Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
// Wires the checkbox to BindToCustomer and each radio to its enable or disable routine, then
// configures the modal add-user confirmation dialog inside #ticketViewForm.
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n            " +
"    }\r\n            }\r\n        });\r\n\r\n        $(\"#cbSubmitterChange-BindCustomer\")." +
"change(function () {\r\n            if ($(this).is(\":checked\")) {\r\n                " +
"BindToCustomer(true);\r\n            } else {\r\n                /*$(\"#radioSubmitterChan" +
"ge-ByOperator\").prop(\"checked\", true);\r\n                SelectByOperatorRadio();*/" +
"\r\n                BindToCustomer(false);\r\n            }\r\n        });\r\n\r\n        $(\"" +
"#radioSubmitterChange-ByCustomer\").change(function () {\r\n            SelectByCustom" +
"erRadio();\r\n        });\r\n\r\n        $(\"#radioSubmitterChange-ByOperator\").change(f" +
"unction () {\r\n            SelectByOperatorRadio();\r\n        });\r\n\r\n\r\n\r\n        //pr" +
"ida uzivatele do spolecnosti\r\n        $(\"#dialog-change-submitter-or-customer-add-us" +
"er\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n          " +
"  appendTo: \"#ticketViewForm\",\r\n            width: \"auto\",\r\n            height: \"auto" +
"\",\r\n            modal: true,\r\n            buttons: {\r\n                \"");

            
            #line 359 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                 // The Yes handler brackets its request with OnAjaxBegin, and the always callback
                 // pairs it with OnAjaxComplete for both success and failure.
                 Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
// OnAjaxBegin runs before the post starts; the always callback at the end of the chain is what
// balances it.
WriteLiteral("\": function () {\r\n\r\n                    OnAjaxBegin();\r\n\r\n                    $.p" +
"ost(\r\n                        \'");

            
            #line 364 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                         Write(Url.Action("AddUserToCustomer"));

            
            #line default
            #line hidden
// Sends customer -1 when the checkbox is unchecked, plus the user key saved at dialog load. On
// success it reloads the customer's users so the newly added member shows up; otherwise it alerts
// the message. Either way the confirmation closes once a response arrives.
WriteLiteral("\',\r\n                        {\r\n                            customerId: $(\'#cbSubmitte" +
"rChange-BindCustomer\').is(\':checked\') ? $(\'#ddlSubmitterChange-Customers\').val() : " +
"-1,\r\n                            userProviderKey: changeSubmitterOrCustomer_SelectedU" +
"serProviderKey,\r\n                        },\r\n                        function (data" +
") {\r\n                            if (data.success) {\r\n                                " +
"LoadSubmitters_CustomerUsers();\r\n                            }\r\n                       " +
"     else {\r\n                                alert(data.message);\r\n                 " +
"           }\r\n\r\n                            $(\"#dialog-change-submitter-or-customer-a" +
"dd-user\").dialog(\"close\");\r\n                        },\r\n                        \"json\"" +
"\r\n                        )\r\n                        .fail(function (error) { alert(" +
"error.responseText); })\r\n                        .done(function () { })\r\n            " +
"            .always(function () { OnAjaxComplete(); });\r\n                },\r\n         " +
"       \"");

            
            #line 391 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
                 // No closes the confirmation without adding the user, leaving the customer-user
                 // dropdown on the first entry that LoadSubmitters_CustomerUsers selected.
                 Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
// No only closes the confirmation. The add-user click first opens the container as a modal
// spinner, then loads the registration form into it. After the load it runs Select2Combos on the
// new markup, closes the spinner dialog and reopens it at width 850 with Create and Cancel
// buttons; Create submits #formRegisterUser. BindToCustomer swaps the two field blocks. The radio
// routines enable one submitter dropdown, disable the other, and set the customer add button to
// match. LoadSubmitters_CustomerUsers puts a single -1 Loading option in the customer-user
// dropdown while its request runs.
WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n            " +
"    }\r\n            }\r\n        });\r\n\r\n        $(\'.bt-submitter-change-add-new-user\'" +
").click(function () {\r\n            $(\"#dialogAddNewUser\").html(\"<div class=\'loading-" +
"32\'></div>\");\r\n\r\n            $(\"#dialogAddNewUser\").dialog({\r\n                autoOp" +
"en: true,\r\n                resizable: false,\r\n                width: \"auto\",\r\n       " +
"         height: \"auto\",\r\n                modal: true,\r\n            });\r\n\r\n            $" +
"(\"#dialogAddNewUser\").load(RQ_URL + \"/Account/RegisterUserDialogPartial\", function" +
" () {\r\n                Select2Combos();\r\n                $(\"#dialogAddNewUser\").di" +
"alog(\"close\");\r\n\r\n                $(\"#dialogAddNewUser\").dialog({\r\n                   " +
" autoOpen: true,\r\n                    resizable: false,\r\n                    width: 850," +
"\r\n                    height: \"auto\",\r\n                    modal: true,\r\n          " +
"          buttons: [\r\n                        {\r\n                            text: Loc" +
"alization_Create,\r\n                            click: function () {\r\n               " +
"                 $(\'#formRegisterUser\').submit();\r\n                            }\r\n    " +
"                    },\r\n                        {\r\n                            text: " +
"Localization_Cancel,\r\n                            click: function () {\r\n               " +
"                 $(this).dialog(\"close\");\r\n                            }\r\n            " +
"            }\r\n                    ]\r\n                });\r\n            });\r\n        });" +
"\r\n\r\n    }); //end document ready\r\n\r\n    function BindToCustomer(bind)\r\n    {\r\n     " +
"   var fieldsCustomer = $(\"#dialog-change-submitter-or-customer .bind-customer\");\r\n " +
"       var fieldsAll = $(\"#dialog-change-submitter-or-customer .not-to-bind-customer" +
"\");\r\n\r\n        if (bind) {\r\n            fieldsAll.hide();\r\n            fieldsCusto" +
"mer.show();\r\n        }\r\n        else {\r\n            fieldsCustomer.hide();\r\n        " +
"    fieldsAll.show();\r\n        }\r\n    }\r\n\r\n    function SelectByCustomerRadio() {\r\n    " +
"    $(\"#ddlSubmitterChange-SubmitterUserProviderKey_Operator\").prop(\"disabled\", tru" +
"e);\r\n        $(\"#ddlSubmitterChange-SubmitterUserProviderKey_Customer\").prop(\"disabl" +
"ed\", false);\r\n        $(\'#btSubmitterChangeNewUserCustomer\').prop(\"disabled\", fal" +
"se);\r\n    }\r\n\r\n    function SelectByOperatorRadio() {\r\n        $(\"#ddlSubmitterCha" +
"nge-SubmitterUserProviderKey_Customer\").prop(\"disabled\", true);\r\n        $(\"#ddlSu" +
"bmitterChange-SubmitterUserProviderKey_Operator\").prop(\"disabled\", false);\r\n      " +
"  $(\'#btSubmitterChangeNewUserCustomer\').prop(\"disabled\", true);\r\n    }\r\n\r\n    func" +
"tion LoadSubmitters_CustomerUsers() {\r\n        $(\"#ddlSubmitterChange-SubmitterUs" +
"erProviderKey_Customer\").empty();\r\n\r\n        $(document.createElement(\'option\')" +
")\r\n                .attr(\'value\', -1)\r\n                .text(Localization_Loading)" +
"\r\n                .appendTo($(\"#ddlSubmitterChange-SubmitterUserProviderKey_Custo" +
"mer\"));\r\n\r\n        $.post(\r\n            \'");

            
            #line 448 ".\Tickets\_TicketView_ChangeSubmitterOrCustomer.cshtml"
             // LoadCustomerUsers is resolved the same way as ChangeSubmitter, relative to the
             // controller that rendered this view.
             Write(Url.Action("LoadCustomerUsers"));

            
            #line default
            #line hidden
// The response replaces the Loading option with the customer's users. If the stored submitter is
// an end user or smart user, a real customer is chosen, the customer radio is checked, and no
// option matches the stored key, it fills and opens the add-user confirmation and selects the
// first user. Otherwise it selects the stored user. Submitters of any other kind just get the
// first entry. OpenChangeSubmitterOrCustomerDialog removes the namespaced change handler before
// refilling customers, so Select2First and the initial value do not trigger a reload.
// ticketCustomer ends up as the Id of the last customer listed.
WriteLiteral("\',\r\n            {\r\n                customerId: $(\'#ddlSubmitterChange-Customers" +
"\').val(),\r\n                userProviderKey: changeSubmitterOrCustomer_SelectedUs" +
"erProviderKey,\r\n            },\r\n            function (data) {\r\n                $(" +
"\"#ddlSubmitterChange-SubmitterUserProviderKey_Customer\").empty();\r\n\r\n                " +
"$(data).each(function () {\r\n                    $(document.createElement(\'option" +
"\'))\r\n                    .attr(\'value\', this.UserProviderKey)\r\n                   " +
" .text(this.Name)\r\n                    .appendTo($(\"#ddlSubmitterChange-SubmitterUs" +
"erProviderKey_Customer\"));\r\n                });\r\n\r\n                if (changeSubmit" +
"terOrCustomer_SelectedUserIsEndUserOrSmartUser) {\r\n                //    //if the c" +
"ustomer is changed and the submitter is not its member\r\n                    if ($(" +
"\'#ddlSubmitterChange-Customers\').val() != \'-1\' && $(\'#radioSubmitterChange-ByCust" +
"omer\').prop(\'checked\') && $(\"#ddlSubmitterChange-SubmitterUserProviderKey_Custome" +
"r option[value=\'\" + changeSubmitterOrCustomer_SelectedUserProviderKey + \"\']\").leng" +
"th == 0) {\r\n                        $(\"#dialog-change-submitter-or-customer-add-us" +
"er .change-submitter-or-customer-add-user-fullname\").text(changeSubmitterOrCustomer" +
"_SelectedUserFullName);\r\n                        $(\"#dialog-change-submitter-or-cust" +
"omer-add-user .change-submitter-or-customer-add-user-customername\").text($(\'#ddlSu" +
"bmitterChange-Customers option:selected\').text());\r\n                        $(\"#d" +
"ialog-change-submitter-or-customer-add-user\").dialog(\'open\');\r\n                 " +
"       Select2First($(\'#ddlSubmitterChange-SubmitterUserProviderKey_Customer\'));" +
"\r\n                    } else {\r\n                        $(\'#ddlSubmitterChange-" +
"SubmitterUserProviderKey_Customer\').val(changeSubmitterOrCustomer_SelectedUserPro" +
"viderKey).trigger(\"change\");\r\n                    }\r\n                }\r\n          " +
"      else {\r\n                    Select2First($(\'#ddlSubmitterChange-SubmitterUs" +
"erProviderKey_Customer\'));\r\n                }\r\n\r\n            },\r\n            \"json" +
"\"\r\n            )\r\n            .fail(function (error) { alert(error.responseText)" +
"; })\r\n            .done(function () { });\r\n    }\r\n\r\n    var changeSubmitterOrCu" +
"stomer_SelectedUserProviderKey;\r\n    var changeSubmitterOrCustomer_SelectedUserFu" +
"llName;\r\n    var changeSubmitterOrCustomer_SelectedUserIsEndUserOrSmartUser;\r\n\r\n " +
"   function OpenChangeSubmitterOrCustomerDialog()\r\n    {\r\n        $(\'#lbErrorNoU" +
"ser\').hide();\r\n        OnAjaxBegin();\r\n\r\n        $.post(\r\n        RQ_URL + \'/Tick" +
"ets/LoadChangeSubmitterOrCustomerDialog\',\r\n        {\r\n            ticketId: ticket" +
"Id,\r\n        },\r\n        function (data) {\r\n            $(\'#cbSubmitterChange-Bind" +
"Customer\').prop(\'checked\', data.BindCustomer);\r\n\r\n            BindToCustomer(data" +
".BindCustomer);\r\n\r\n            $(\'#ddlSubmitterChange-Customers\').off(\'change.submitterChange\').empty();\r\n\r\n      " +
"      $(data.Customers).each(function () {\r\n                ticketCustomer = this" +
".Id;\r\n                $(document.createElement(\'option\'))\r\n                .attr(" +
"\'value\', this.Id)\r\n                .text(this.Name)\r\n                .appendTo($(\'#dd" +
"lSubmitterChange-Customers\'));\r\n            });\r\n\r\n            $(\'#divBindCustomer\'" +
").toggle(data.AnyCustomerExists || data.CustomerId != null);\r\n\r\n            Select" +
"2First($(\'#ddlSubmitterChange-Customers\'));\r\n\r\n            if (data.CustomerId != " +
"null) {\r\n                $(\'#ddlSubmitterChange-Customers\').val(data.CustomerId)" +
".trigger(\"change\"); //set the value\r\n            }\r\n\r\n            ");

// Reattaches the customer change handler only after the initial customer is set, then fills the
// three user dropdowns. The customer radio is chosen only when it exists and the submitter is not
// an operator. Setting the all-users value fires its change handler, which rebuilds the
// many-customers list, so the CustomerId option check runs against fresh options. The stored user
// fields feed later customer changes. The dialog opens only on a successful load. Select2First
// picks the first option's value and fires change. A successful registration adds the new user to
// the customer-user dropdown when bound, otherwise to the all-users dropdown, and selects it. A
// failed one redisplays the returned form.
WriteLiteral(@"
            $('#ddlSubmitterChange-Customers').on('change.submitterChange', function () {
                LoadSubmitters_CustomerUsers();
            });

            $('#ddlSubmitterChange-SubmitterUserProviderKey_Customer').empty();

            $(data.CustomerUsers).each(function () {
                $(document.createElement('option'))
                .attr('value', this.UserProviderKey)
                .text(this.Name)
                .appendTo($('#ddlSubmitterChange-SubmitterUserProviderKey_Customer'));
            });

            Select2First($('#ddlSubmitterChange-SubmitterUserProviderKey_Customer'));

            $('#ddlSubmitterChange-SubmitterUserProviderKey_Operator').empty();

            $(data.Operators).each(function () {
                $(document.createElement('option'))
                .attr('value', this.UserProviderKey)
                .text(this.Name)
                .appendTo($('#ddlSubmitterChange-SubmitterUserProviderKey_Operator'));
            });

            Select2First($('#ddlSubmitterChange-SubmitterUserProviderKey_Operator'));

            $('#ddlSubmitterChange-SubmitterUserProviderKey_All').empty();

            $(data.All).each(function () {
                $(document.createElement('option'))
                    .attr('value', this.Value)
                    .text(this.Text)
                    .data('email', this.Email)
                    .data('domain', this.Domain)
                    .data('customer-id', this.CustomerId)
                    .data('customer-name', this.CustomerName)
                    .data('customers', this.Customers)
                    .appendTo($('#ddlSubmitterChange-SubmitterUserProviderKey_All'));
            });

            Select2First($('#ddlSubmitterChange-SubmitterUserProviderKey_All'));

            if ($('#radioSubmitterChange-ByCustomer').length > 0 && !data.SubmitterIsOperator) {
                $('#radioSubmitterChange-ByCustomer').prop('checked', true);
                SelectByCustomerRadio();
            }
            else {
                $('#radioSubmitterChange-ByOperator').prop('checked', true);
                SelectByOperatorRadio();
            }

            $(""#ddlSubmitterChange-SubmitterUserProviderKey_All"").val(data.SelectedUserProviderKey).trigger(""change""); //set the value if it is found there

            if ($('#ddlManyCustomers option[value=' + data.CustomerId + ']').length > 0)
                $('#ddlManyCustomers').val(data.CustomerId);
            
            if (data.SubmitterIsOperator) {
                $(""#ddlSubmitterChange-SubmitterUserProviderKey_Operator"").val(data.SelectedUserProviderKey).trigger(""change""); //set the value if it is found there
            }
            else {
                $(""#ddlSubmitterChange-SubmitterUserProviderKey_Customer"").val(data.SelectedUserProviderKey).trigger(""change""); //set the value if it is found there
            }

            changeSubmitterOrCustomer_SelectedUserProviderKey = data.SelectedUserProviderKey; //save, will be used later if changes cust" +
"omer\r\n            changeSubmitterOrCustomer_SelectedUserFullName = data.SelectedU" +
"serFullName; //save, will be used later if changes customer\r\n            changeSubm" +
"itterOrCustomer_SelectedUserIsEndUserOrSmartUser = data.SelectedUserIsEndUserOrSmar" +
"tUser; //save, will be used later if changes customer\r\n        },\r\n        \"json\"\r\n   " +
"     )\r\n        .fail(function (error) { alert(error.responseText); })\r\n        .don" +
"e(function () {\r\n            $(\"#dialog-change-submitter-or-customer\").dialog(\"open" +
"\");\r\n        })\r\n        .always(function () { OnAjaxComplete(); });\r\n\r\n    }\r\n\r\n   " +
" function Select2First(ddl)\r\n    {\r\n        ddl.val(ddl.find(\'option:first\').val())" +
".trigger(\"change\"); //select first item\r\n    }\r\n\r\n    function OnRegisterUserSucce" +
"ss(result) {\r\n        if (result.success) {\r\n            $(\"#dialogAddNewUser\")." +
"dialog(\"close\");\r\n            $(\"#dialogAddNewUserComplete\").html(result.html); //" +
"continue to next form\r\n            $(\"#dialogAddNewUserComplete\").dialog({\r\n        " +
"        autoOpen: true,\r\n                resizable: false,\r\n                width: " +
"550,\r\n                height: \"auto\",\r\n                modal: true,\r\n                b" +
"uttons: [\r\n                    {\r\n                        text: Localization_Close,\r" +
"\n                        click: function () {\r\n                            $(this)." +
"dialog(\"close\");\r\n\r\n                            var option = $(\'<option/>\');\r\n        " +
"                    option.attr({ \'value\': result.user.id, \'title\': result.user.tex" +
"t }).text(formatUsersForSelect2AjaxData(result.user));\r\n\r\n                        " +
"    var $activeDropDown = $($(\'#cbSubmitterChange-BindCustomer\').is(\':checked\') ? \"#d" +
"dlSubmitterChange-SubmitterUserProviderKey_Customer\" : \"#ddlSubmitterChange-Submit" +
"terUserProviderKey_All\");\r\n                            $activeDropDown.append(optio" +
"n);\r\n                            $activeDropDown.val(result.user.id).trigger(\'change" +
"\');\r\n                        }\r\n                    }\r\n                ]\r\n            " +
"});\r\n        }\r\n        else {\r\n            $(\'#dialogAddNewUser\').html(result); " +
"//some form errors, redisplay form\r\n        }\r\n    }\r\n\r\n\r\n</script>    \r\n    \r\n    " +
"\r\n");

        }
    }
}
#pragma warning restore 1591
