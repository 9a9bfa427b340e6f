/*
 * Renders the blacklist item form: a hidden Id, a value text box with help text, a validation slot
 * and an error slot, and two radio buttons that choose the action. The Index page renders it into
 * its create dialog. That page's script clears the tbEmailBlackListItemValue box, fills and shows
 * the lbEmailBlackListItemError element, and serializes this form as it stands, so the names
 * produced by the helpers become the posted field names.
 */
namespace ASP {
    using System;
    using RequestorWebMVC;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    

    /// <summary>
    /// View typed to EmailBlackListItemModel; its Id, Value and Action properties drive the three
    /// bound inputs.
    /// </summary>
    public class _Page_Areas_Admin_Views_EmailBlackList__EmailBlackListItem_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.Administration.EmailBlackListItemModel> {
        public _Page_Areas_Admin_Views_EmailBlackList__EmailBlackListItem_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            
WriteLiteral("\r\n<form>\r\n");


WriteLiteral("    ");


            
            #line 9 "..\..\Areas\Admin\Views\EmailBlackList\_EmailBlackListItem.cshtml"
    // Sends Id back in the serialized form so the server can tell which item an update targets;
    // for a new model it holds the property's default.
    Write(Html.HiddenFor(m => m.Id, new { id = "hiddenEmailBlackListItemId" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label>Hodnota</label>\r\n");


WriteLiteral("        ");


                                                                                        
            
            #line 13 "..\..\Areas\Admin\Views\EmailBlackList\_EmailBlackListItem.cshtml"
                                                                                        
            // maxlength 256 limits typing only in the browser; the class tbEmailBlackListItemValue
            // is how the Index script empties this box before reopening the create dialog.
            Write(Html.TextBoxFor(m => m.Value, new { @class = "tbEmailBlackListItemValue form-control", placeholder = "Emailová adresa nebo emailová doména...", maxlength = 256 }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"help-block\"");

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n            Např.: jmeno");

WriteLiteral("@domena.cz nebo ");

WriteLiteral("@domena.cz\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">");

            
            #line 16 "..\..\Areas\Admin\Views\EmailBlackList\_EmailBlackListItem.cshtml"
                                                                               // Prints model-state errors for Value when the view
                                                                               // is rendered after failed validation; with a fresh
                                                                               // model it writes nothing.
                                                                               Write(Html.ValidationMessageFor(m => m.Value));

            
            #line default
            #line hidden
WriteLiteral("</div>        \r\n        <div");

// Starts hidden; the dialog scripts put the server's message here and show it when a post returns
// Success false.
WriteLiteral(" class=\"lbEmailBlackListItemError valid-error hidden\"");

WriteLiteral(">\r\n        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");


                           
            
            #line 22 "..\..\Areas\Admin\Views\EmailBlackList\_EmailBlackListItem.cshtml"
                           
            // Both radio buttons bind to Action and share its name, so only the checked one is
            // posted. The button whose value equals Model.Action is rendered checked.
            Write(Html.RadioButtonFor(m => m.Action, Requestor.Domain.Model.Enumerations.EmailBlackListActionEnum.BlockEmail));

            
            #line default
            #line hidden
WriteLiteral("\r\n                Blokovat emaily a vytváření požadavků.\r\n            </label>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");


                           
            
            #line 26 "..\..\Areas\Admin\Views\EmailBlackList\_EmailBlackListItem.cshtml"
                           
            Write(Html.RadioButtonFor(m => m.Action, Requestor.Domain.Model.Enumerations.EmailBlackListActionEnum.MarkTicketAsSpam));

            
            #line default
            #line hidden
WriteLiteral("\r\n                Označovat požadavky jako spam.\r\n            </label>\r\n        </d" +
"iv>\r\n    </div>\r\n</form>\r\n");


        }
    }
}
